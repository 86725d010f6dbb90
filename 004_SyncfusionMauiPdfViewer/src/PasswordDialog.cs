/*
 * Prompts for a password: typing toggles the OK button and the error state, and Enter submits the
 * text through OnOkClicked, then clears the box. A failed attempt is reported back through
 * NotifyInvalidPassword, which shows the error and refocuses the box. Closing or cancelling goes
 * through Reset, so the next opening starts empty with OK disabled. Button colours come from the
 * stored PasswordDialogSettings and are reapplied whenever they are assigned.
 */
using System;
using System.Threading.Tasks;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class PasswordDialog : DialogBase
    {
        #region Fields

        private PasswordDialogThemeSettings? passwordDialogSettings;

        #endregion

        #region Event

        internal event EventHandler<EventArgs>? PasswordSubmitted;

        #endregion

        #region Internal Properties

        internal PasswordDialogThemeSettings PasswordDialogSettings
        {
            set
            {
                passwordDialogSettings = value;
                ApplyStyleForButtons();
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Shows the invalid password state and moves the focus back to the password box.
        /// </summary>
        internal async void NotifyInvalidPassword()
        {
            // Sets the error and disables OK. The focus call runs after a 1 ms awaited delay, by
            // which time the calling code has already continued.
            this.PasswordEntry.HasError = true;
            (Buttons[0] as Button)!.IsEnabled = false;
            await Task.Delay(1);
            this.PasswordEntry.Focus();
        }

        /// <summary>
        /// For applying the style to buttons.
        /// </summary>
        internal void ApplyStyleForButtons()
        {
            // Does nothing until PasswordDialogSettings has been assigned.
            if (this.passwordDialogSettings != null)
            {
                (Buttons[0] as Button)!.BackgroundColor = (Color)this.passwordDialogSettings.OkButtonBackgroundColor;
                (Buttons[0] as Button)!.TextColor = (Color)this.passwordDialogSettings.OkButtonTextColor;
            }
        }

        #endregion

        #region Constructor

        internal PasswordDialog()
        {
            this.Content = this.CreateDialogContent();
            // The border is sized on the calling thread, after the content above is created.
            SetContentBorderSize();
            PasswordEntry.TextChanged += this.PasswordEntry_TextChanged;
            PasswordEntry.Completed += this.PasswordEntryCompleted;
            (Buttons[1] as Button)!.Clicked += this.CancelButton_Clicked;
            (Buttons[0] as Button)!.IsEnabled = false;
        }

        #endregion


        #region Protected Methods

        /// <summary>
        /// Dynamic styles are refreshed each time the dialog is attached to a parent. Detaching,
        /// when Parent becomes null, skips the refresh.
        /// </summary>
        protected override void OnParentChanged()
        {
            base.OnParentChanged();

            if (this.Parent != null)
            {
                this.UpdateDynamicStyles();
            }
        }

        #endregion
        
        #region Private methods

        private void PasswordEntryCompleted(object? sender, EventArgs e)
        {
            this.ExecuteOkCommand();
        }

        /// <summary>
        /// To handle password entry text changed event.
        /// </summary>
        private void PasswordEntry_TextChanged(object? sender, TextChangedEventArgs e)
        {
            // Any non-empty text clears the error and enables OK. Empty text hides the error
            // message and disables OK.
            if (!string.IsNullOrEmpty(this.PasswordEntry.Text))
            {
                this.PasswordEntry.HasError = false;
                (Buttons[0] as Button)!.IsEnabled = true;
            }
            else
            {
                HideErrorMessage();
                (Buttons[0] as Button)!.IsEnabled = false;
            }
        }

        /// <summary>
        /// The text is handed to OnOkClicked before it is cleared. OK is then disabled until the
        /// user types again.
        /// </summary>
        private void ExecuteOkCommand()
        {
            this.OnOkClicked(this.PasswordEntry.Text);
            this.PasswordEntry.Text = null;
            (Buttons[0] as Button)!.IsEnabled = false;
        }

        private void CancelButton_Clicked(object? sender, EventArgs e)
        {
            (Buttons[0] as Button)!.IsEnabled = false;
            this.ClosePasswordDialog();
        }

        /// <summary>
        /// Shared by cancel and close: it hides the error, disables OK and empties the box, so no
        /// password text stays behind for the next opening.
        /// </summary>
        internal void Reset()
        {
            this.HideErrorMessage();
            (Buttons[0] as Button)!.IsEnabled = false;
            this.PasswordEntry.Text = null;
        }

        protected override void OnClose()
        {
            this.Reset();
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Syncfusion.Maui.PdfViewer.Internal;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The content of the password dialog (its message and password box), its buttons and the
    /// submitting of a password.
    /// </summary>
    internal partial class PasswordDialog
    {
        DialogEntry? passwordEntry;

        Border? contentBorder;

        /// <summary>
        /// The width of the content: wider on a desktop.
        /// </summary>
        double contentWidth = -1;

        /// <summary>
        /// Gets the box the password is typed in; CreateDialogContent makes it.
        /// </summary>
        internal DialogEntry PasswordEntry => this.passwordEntry!;

        /// <summary>
        /// Gets the password submitted last, which PasswordSubmitted announces.
        /// </summary>
        internal string? Password { get; private set; }

        /// <summary>
        /// OK, which submits the password as Enter in the box does, then CANCEL.
        /// </summary>
        protected override List<View> CreateButtons()
        {
            var okButton = CreatePopupButton("OK");
            okButton.Clicked += (sender, e) => this.ExecuteOkCommand();
            return new List<View> { okButton, CreatePopupButton("CANCEL") };
        }

        /// <summary>
        /// Works out the width of the content for the device, and gives it to the content once
        /// that exists. It may run on any thread.
        /// </summary>
        void SetContentBorderSize()
        {
            this.contentWidth = DeviceInfo.Idiom == DeviceIdiom.Desktop ? 400 : 312;
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (this.contentBorder != null)
                {
                    this.contentBorder.WidthRequest = this.contentWidth;
                }
            });
        }

        /// <summary>
        /// The message over the password box and its error line, in a border as wide as
        /// SetContentBorderSize worked out.
        /// </summary>
        View CreateDialogContent()
        {
            this.passwordEntry = new DialogEntry
            {
                IsPassword = true,
                Placeholder = "Password",
                ErrorText = "The password you entered is wrong.",
                HeightRequest = 40,
            };
            var message = new Label
            {
                Text = "This document is password protected. Please enter a password.",
                FontSize = 14,
                LineBreakMode = LineBreakMode.WordWrap,
            };
            this.contentBorder = new Border
            {
                StrokeThickness = 0,
                Padding = new Thickness(16, 8),
                WidthRequest = this.contentWidth,
                Content = new VerticalStackLayout { Spacing = 12, Children = { message, this.passwordEntry.CreateLayout() } },
            };
            return this.contentBorder;
        }

        /// <summary>
        /// Binds the password box to the theme's edit box colours and applies the button settings.
        /// </summary>
        void UpdateDynamicStyles()
        {
            this.PasswordEntry.SetDynamicResource(Entry.TextColorProperty, nameof(PdfViewerThemeKeys.PdfViewerDialogEditBoxTextColor));
            this.PasswordEntry.SetDynamicResource(VisualElement.BackgroundColorProperty, nameof(PdfViewerThemeKeys.PdfViewerDialogEditBoxBackground));
            this.ApplyStyleForButtons();
        }

        /// <summary>
        /// Hides the invalid password line.
        /// </summary>
        void HideErrorMessage()
        {
            this.PasswordEntry.HasError = false;
        }

        /// <summary>
        /// Keeps the password and announces it with PasswordSubmitted.
        /// </summary>
        void OnOkClicked(string? password)
        {
            this.Password = password;
            this.PasswordSubmitted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Resets the dialog and closes it.
        /// </summary>
        void ClosePasswordDialog()
        {
            this.OnClose();
            this.IsOpen = false;
        }
    }
}

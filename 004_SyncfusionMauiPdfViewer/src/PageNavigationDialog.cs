/*
 * Runs a page-number prompt: the user types into PageEntry and submits with Enter or the OK
 * button, or cancels, which clears the box. TextChanged filters the typed text and decides whether
 * OK is enabled, while focus changes swap the box's border colour and error flag. Each themed
 * colour setter stores its value in a field and applies it at once only if its alpha is above
 * zero. ApplyDynamicStyles reapplies those stored fields at construction and again after a theme
 * change reloads the dialog's resource dictionary, so custom colours win over the theme defaults.
 */
using System.ComponentModel;
using System.Text.RegularExpressions;
using Syncfusion.Drawing;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class PageNavigationDialog : DialogBase, IThemeElement
	{
		#region Constructor

		internal PageNavigationDialog()
		{
			// Stored colours are applied before any handlers are wired up.
			ApplyDynamicStyles();
			PageEntry.PropertyChanged += this.PageNavigationDialog_PropertyChanged;
			(Buttons[0] as Button)!.IsEnabled = false;
			PageEntry.HasError = true;
			PageEntry.ErrorText = PdfViewerResources.GetString(Constants.PageNoOutOfRange);
			PageEntry.Completed += this.PageEntry_Completed;
			PageEntry.TextChanged += this.PageEntry_TextChanged;
			(Buttons[0] as Button)!.Clicked += this.OkButton_Clicked;
			(Buttons[1] as Button)!.Clicked += this.CancelButton_Clicked;
		}

		#endregion

		#region Override Methods

		private void PageNavigationDialog_PropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
			// Gaining focus clears the error flag and uses the focused border colour. Losing focus
			// restores the normal colour and sets HasError to true whatever the text is.
			if (e.PropertyName == "IsFocused")
			{
				if (PageEntry.IsFocused)
				{
					PageEntry.ContentBorderStroke = pageBoxFocusedStateColor;
					PageEntry.HasError = false;
				}
				else
				{
                    PageEntry.ContentBorderStroke = pageBoxNormalStateColor;
					PageEntry.HasError = true;
				}
			}
		}

		/// <summary>
		/// To set content and title for the dialog render.
		/// </summary>
		internal void SetContent(string title, string? description)
		{
			Title = PdfViewerResources.GetString(title);
			// The description is a format string with MaximumPage as its {0} argument. For
			// example, with MaximumPage 120 the "{0}" becomes "120". The formatted result is then
			// looked up and used as both the placeholder and the Description. A null description
			// makes string.Format throw.
			PageEntry.Placeholder = Description = PdfViewerResources.GetString(string.Format(description!, this.MaximumPage));
		}

		/// <summary>
		/// To handle page entry completed event.
		/// </summary>
		private void PageEntry_Completed(object? sender, EventArgs e)
		{
			// Pressing Enter in the box takes the same path as the OK button.
			this.ExecuteOkCommand();
		}

		private void PageEntry_TextChanged(object? sender, TextChangedEventArgs e)
		{
			//PDFJS-20150 - Removing all invalid characters from page entry text.
			var text = this.PageEntry.Text?.Replace(" ", "");
			// Spaces are stripped only for this check. The number of regex matches is compared
			// with the length of the stripped text, and the entry is rewritten only when they
			// differ. For example, " 12" is checked as "12", and if both characters match, the
			// entry keeps " 12" unchanged.
			if (!string.IsNullOrEmpty(text) && Regex.Matches(text, AllowedCharactersForPageNavigation).Count != text.Length)
			{
				this.PageEntry.Text = Regex.Replace(text, this.AllowedCharactersForPageNavigation, "");
			}

			// OK is enabled only when there is text and the error flag is clear, which the focus
			// handler arranges while the box is focused.
			if (!string.IsNullOrEmpty(this.PageEntry.Text) && !this.PageEntry.HasError)
			{
				(Buttons[0] as Button)!.IsEnabled = true;
			}
			else
			{
				// Empty text clears the error flag. Non-empty text that arrives while the flag is
				// set keeps it set. OK is disabled in both cases.
				PageEntry.HasError = !string.IsNullOrEmpty(this.PageEntry.Text);
				(Buttons[0] as Button)!.IsEnabled = false;
			}
		}

		private void OkButton_Clicked(object? sender, EventArgs e)
		{
			ExecuteOkCommand();
		}

		private void CancelButton_Clicked(object? sender, EventArgs e)
		{
			this.OnClose();
			IsOpen = false;
		}

		/// <summary>
		/// Clears the text first and sets HasError afterwards. If clearing raises TextChanged, that
		/// handler would leave the flag false, so this order keeps the next opening in the disabled
		/// error state.
		/// </summary>
		protected override void OnClose()
		{
			PageEntry.Text = null;
			PageEntry.HasError = true;
		}

		#endregion

		#region Event

		internal event EventHandler<EventArgs>? PageNavigationSubmitted;

		#endregion

		#region internal Properties

		/// <summary>
		/// Every setter below follows one pattern: store the colour so ApplyDynamicStyles can
		/// reapply it after a theme change, and apply it now only when its alpha is above zero. A
		/// fully transparent value is stored but leaves the current look unchanged.
		/// </summary>
		internal Microsoft.Maui.Graphics.Color PageNavigationDialogBackgroundColor
		{
			set
			{
				pageNavigationDialogBackgroundColor = value;
				if (value.Alpha > 0)
					Background = value;
			}
		}

		internal Microsoft.Maui.Graphics.Color PageNavigationDialogTextColor
		{
			set
			{
				messageTextColor = value;
				if (value.Alpha > 0)
					(Content as Layout)!.FindByName<Label>("desc")!.TextColor = value;
			}
		}

		internal Microsoft.Maui.Graphics.Color PageNavigationDialogCloseTextColor
		{
			set
			{
				closeTextColor = value;
				if (value.Alpha > 0)
					(Header as Layout)!.FindByName<Label>("closeButton")!.TextColor = value;
			}
		}

		internal Microsoft.Maui.Graphics.Color PageNavigationDialogOkButtonTextColor
		{
			set
			{
				okButtonTextColor = value;
				if (value.Alpha > 0)
					(Buttons[0] as Button)!.TextColor = value;
			}
		}

		internal Microsoft.Maui.Graphics.Color PageNavigationDialogCancelButtonTextColor
		{
			set
			{
				cancelButtonTextColor = value;
				if (value.Alpha > 0)
					(Buttons[1] as Button)!.TextColor = value;
			}
		}
		
		internal Microsoft.Maui.Graphics.Color PageNavigationDialogTitleTextColor
		{
			set
			{
				titleTextColor = value;
				if (value.Alpha > 0)
					(Content as Layout)!.FindByName<Label>("title")!.TextColor = value;
			}
		}

		internal Microsoft.Maui.Graphics.Color PageNavigationDialogPageBoxNormalStateColor
		{
			set
			{
				pageBoxNormalStateColor = value;
				if (value.Alpha > 0)
					PageEntry.ContentBorderStroke = value;
			}
		}

		/// <summary>
		/// Only stored here. The focus handler applies it to the border when the box gains focus.
		/// </summary>
		internal Microsoft.Maui.Graphics.Color PageNavigationDialogPageBoxFocusedStateColor
		{
			set
			{
				pageBoxFocusedStateColor = value;
			}
		}

		internal Microsoft.Maui.Graphics.Color PageNavigationDialogPageBoxErrorStateColor
		{
			set
			{
				pageBoxErrorStateColor = value;
				if (value.Alpha > 0)
					(PageEntry.ErrorTextTemplate.CreateContent() as Label)!.TextColor = value;
			}
		}

		internal Microsoft.Maui.Graphics.Color OkButtonBackgroundColor
		{
			set
			{
				okButtonBackgroundColor = value;
				if (value.Alpha > 0)
					(Buttons[0] as Button)!.BackgroundColor = value;
			}
		}

		/// <summary>
		/// The hover effect is added here only once the OK button has a handler. Before that the
		/// value is just stored, and ApplyDynamicStyles adds it later.
		/// </summary>
		internal Microsoft.Maui.Graphics.Color OkButtonHoverBackgroundColor
		{
			set
			{
				okButtonHoverBackgroundColor = value;
				if ((Buttons[0] as Button)!.Handler != null && value.Alpha > 0)
					PdfViewerExt.AddHoverEffect((Buttons[0] as Button)!, value);
			}
		}

		internal Microsoft.Maui.Graphics.Color OkButtonPressedBackgroundColor
		{
			set
			{
				okButtonPressedBackgroundColor = value;
				if (value.Alpha > 0)
					(Buttons[0] as Button)!.PressedBackgroundColor = value;
			}
		}

		internal Microsoft.Maui.Graphics.Color OkButtonDisabledBackgroundColor
		{
			set
			{
				okButtonDisabledBackgroundColor = value;
				if (value.Alpha > 0)
					(Buttons[0] as Button)!.DisabledBackgroundColor = value;
			}
		}

		internal Microsoft.Maui.Graphics.Color CancelButtonBackgroundColor
		{
			set
			{
				cancelButtonBackgroundColor = value;
				if (value.Alpha > 0)
					(Buttons[1] as Button)!.BackgroundColor = value;
			}
		}

		internal Microsoft.Maui.Graphics.Color CancelButtonHoverBackgroundColor
		{
			set
			{
				cancelButtonHoverBackgroundColor = value;
				if ((Buttons[1] as Button)!.Handler != null && value.Alpha > 0)
					PdfViewerExt.AddHoverEffect((Buttons[1] as Button)!, value);
			}
		}

		internal Microsoft.Maui.Graphics.Color CancelButtonPressedBackgroundColor
		{
			set
			{
				cancelButtonPressedBackgroundColor = value;
				if (value.Alpha > 0)
					(Buttons[1] as Button)!.PressedBackgroundColor = value;
			}
		}

		internal Microsoft.Maui.Graphics.Color CancelButtonDisabledBackgroundColor
		{
			set
			{
				cancelButtonDisabledBackgroundColor = value;
				if (value.Alpha > 0)
					(Buttons[1] as Button)!.DisabledBackgroundColor = value;
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Reapplies each stored colour whose alpha is above zero. Fields left fully transparent
		/// keep whatever the current style gives.
		/// </summary>
		private void ApplyDynamicStyles()
		{
			if (pageNavigationDialogBackgroundColor.Alpha > 0)
				Background = pageNavigationDialogBackgroundColor;

			if (titleTextColor.Alpha > 0)
				(Content as Layout)!.FindByName<Label>("title")!.TextColor = titleTextColor;

			if (pageBoxNormalStateColor.Alpha > 0)
				PageEntry.ContentBorderStroke = pageBoxNormalStateColor;

			if (messageTextColor.Alpha > 0)
				(Content as Layout)!.FindByName<Label>("desc")!.TextColor = messageTextColor;

			if (closeTextColor.Alpha > 0)
				(Header as Layout)!.FindByName<Label>("closeButton")!.TextColor = closeTextColor;

			if (pageBoxErrorStateColor.Alpha > 0)
				(PageEntry.ErrorTextTemplate.CreateContent() as Label)!.TextColor = pageBoxErrorStateColor;

			// The header width follows the OK button's platform width constraint only once the
			// button has a handler.
			if ((Buttons[0] as Button)!.Handler != null)
				(Header as Layout)!.WidthRequest = (Buttons[0] as Button)!.PlatformWidthConstraint;

            if (okButtonBackgroundColor.Alpha > 0)
                (Buttons[0] as Button)!.BackgroundColor = okButtonBackgroundColor;

            if (okButtonHoverBackgroundColor.Alpha > 0)
                PdfViewerExt.AddHoverEffect((Buttons[0] as Button)!, okButtonHoverBackgroundColor);

            if (okButtonPressedBackgroundColor.Alpha > 0)
                (Buttons[0] as Button)!.PressedBackgroundColor = okButtonPressedBackgroundColor;

            if (okButtonDisabledBackgroundColor.Alpha > 0)
                (Buttons[0] as Button)!.DisabledBackgroundColor = okButtonDisabledBackgroundColor;

            if (okButtonTextColor.Alpha > 0)
                (Buttons[0] as Button)!.TextColor = okButtonTextColor;

            if (cancelButtonBackgroundColor.Alpha > 0)
                (Buttons[1] as Button)!.BackgroundColor = cancelButtonBackgroundColor;

            if (cancelButtonHoverBackgroundColor.Alpha > 0)
                PdfViewerExt.AddHoverEffect((Buttons[1] as Button)!, cancelButtonHoverBackgroundColor);

            if (cancelButtonPressedBackgroundColor.Alpha > 0)
                (Buttons[1] as Button)!.PressedBackgroundColor = cancelButtonPressedBackgroundColor;

            if (cancelButtonDisabledBackgroundColor.Alpha > 0)
                (Buttons[1] as Button)!.DisabledBackgroundColor = cancelButtonDisabledBackgroundColor;

            if (cancelButtonTextColor.Alpha > 0)
                (Buttons[1] as Button)!.TextColor = cancelButtonTextColor;
        }

        #endregion Private Methods

        #region Theming

        /// <summary>
        /// Invoked when the theme gets changed dynamically.
        /// </summary>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            // Replaces the merged resources with the dialog's own style dictionary. The stored
            // colours are reapplied after the Add, so custom colours override the freshly loaded
            // defaults.
            MergedDictionaries!.Clear();
            MergedDictionaries!.Add(new ResourceDictionary()
            {
                Source = new Uri("Syncfusion.Maui.PdfViewer;component/Resources/Styles/PageNavigationDialog.xaml", UriKind.Relative)
            });
            ApplyDynamicStyles();
        }

        /// <summary>
        /// A change of the common theme leaves this dialog untouched.
        /// </summary>
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
        }

		#endregion Theming
	}
}

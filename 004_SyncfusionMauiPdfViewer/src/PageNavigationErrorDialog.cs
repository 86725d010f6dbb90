/*
 * Shows a one-button message dialog whose OK button only closes it. The constructor builds a
 * centred description label bound to the Description property, so SetContent changes the shown
 * text just by setting Title and Description from resource strings. Assigning
 * MessageDialogSettings recolours the background, title, description and close label, skipping
 * null colours. It then calls ApplyStyleForButtons, which styles the OK button from the stored
 * settings.
 */
using System;
using System.Text;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Buttons;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class PageNavigationErrorDialog : DialogBase
	{
		#region Fields

		private MessageDialogThemeSettings? messageDialogSettings;

		#endregion

		#region internal properties

		/// <summary>
		/// The settings are stored first, so ApplyStyleForButtons can read them. Each colour is
		/// applied only when it is not null and its label is found.
		/// </summary>
		internal MessageDialogThemeSettings MessageDialogSettings
		{
			set
			{
				messageDialogSettings = value;

                if (value.DialogBackgroundColor != null)
					Background = value.DialogBackgroundColor;

				if (value.DialogTitleTextColor != null && (Header as Layout)!.FindByName<Label>("title") is Label title)
					title.TextColor = (Color)value.DialogTitleTextColor;

				if (value.DialogDescriptionTextColor != null && (Content as Layout)?.FindByName<Label>("desc") is Label description)
					description.TextColor = (Color)value.DialogDescriptionTextColor;

				if (((Header as Layout)!.FindByName<Label>("closeButton")) is Label closeButton && value.CloseButtonIconForegroundColor != null)
					closeButton.TextColor = (Color)value.CloseButtonIconForegroundColor;

				ApplyStyleForButtons();
			}
		}

		#endregion
        #region Internal Methods

		/// <summary>
		/// For applying the style to buttons.
		/// </summary>
        internal void ApplyStyleForButtons()
		{
			// Does nothing until MessageDialogSettings has been assigned.
			if (this.messageDialogSettings != null)
			{
				(Buttons[0] as Button)!.BackgroundColor = (Color)this.messageDialogSettings.OkButtonBackgroundColor;
				(Buttons[0] as Button)!.TextColor = (Color)this.messageDialogSettings.OkButtonTextColor;
			}
		}

		#endregion

		#region Constructor

		internal PageNavigationErrorDialog()
		{
			this.CreateDescription();
			// The OK button is sized first, so its platform width constraint can set the header
			// width on the next line.
			this.GetButtonWidth((Buttons[0] as Button)!);
			(Header as Layout)!.WidthRequest = (Buttons[0] as Button)!.PlatformWidthConstraint;
			(Buttons[0] as Button)!.Clicked += this.CloseButton_Clicked;
			// Sets the dialog's TextColor resource from the bottom-sheet header text colour value.
			GlobalResourceDictionary["TextColor"] = (Color)PdfViewerResources.GetValue("BottomSheetHeaderTextColor");
		}

		#endregion

		#region internal Methods

		/// <summary>
		/// Unlike the page-number prompt, the description is looked up as given, with no formatting
		/// argument.
		/// </summary>
		internal void SetContent(string title, string? description)
		{
			this.HeaderTitle = PdfViewerResources.GetString(title);
			this.Description = PdfViewerResources.GetString(description!);
		}

		#endregion

		#region Private Methods

		private void CreateDescription()
		{
			var descriptionLabel = new Label { Style = (Style)GlobalResourceDictionary["Description"], };
			// Binds to this dialog's Description, so the label updates whenever SetContent assigns
			// it.
			descriptionLabel.SetBinding(Label.TextProperty, new Binding(nameof(Description), source: this));

			this.Content = new ContentView()
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				Content = new Grid()
                {
                    Padding = new Thickness(16, 0, 10, 0),
					VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Start,
                    RowDefinitions = new RowDefinitionCollection
                    {
                         new RowDefinition { Height = GridLength.Auto },
                    },
                    Children =
                    {
                        descriptionLabel,
                    }
                }
			};
		}

		private void CloseButton_Clicked(object? sender, EventArgs e)
		{
			this.IsOpen = false;
		}

		/// <summary>
		/// There is no entered state to reset when this dialog closes.
		/// </summary>
		protected override void OnClose()
		{
		}

		#endregion
	}
}

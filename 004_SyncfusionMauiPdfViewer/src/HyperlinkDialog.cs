/*
 * Asks the user to confirm opening a hyperlink, using a title, a centred description label, and
 * Cancel and Open buttons in the footer. The constructor creates only the buttons. SetContent then
 * creates the title row and the description, and Uri and HyperlinkSettings dereference those
 * parts, so they must come after it. Open asks the hosting viewer to open the link, clears its
 * navigation-dialog flag and closes; Cancel only closes. On desktop, closing also clears the
 * cancel button's background.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.PdfViewer.Internal;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class HyperlinkDialog : DialogBase
    {
        /// <summary>
        /// Created by CreateDescription on every SetContent call; null before the first call.
        /// </summary>
        Label? _description;
        Button? _openButton, _cancelButton;

        /// <summary>
        /// Call only after SetContent and after BackgroundContent is assigned: the title label,
        /// close button and description are dereferenced without checks. Font families are resource
        /// keys; the other values are the theme's own, and border widths and stroke are assigned
        /// directly.
        /// </summary>
        internal HyperlinkThemeSettings HyperlinkSettings
        {
            set
            {
                _cancelButton!.SetDynamicResource(Button.BackgroundColorProperty, value.CancelButtonBackgroundColor);
                _cancelButton!.SetDynamicResource(Button.TextColorProperty, value.CancelButtonTextColor);
                _cancelButton!.SetDynamicResource(Button.FontFamilyProperty, value.CancelButtonFontFamily);
                _cancelButton.BorderWidth = value.CancelButtonBorderThickness;
                _cancelButton!.SetDynamicResource(Button.BorderColorProperty, value.CancelButtonBorderColor);
                _cancelButton!.SetDynamicResource(Button.CornerRadiusProperty, value.CancelButtonCornerRadius);
                _cancelButton!.SetDynamicResource(Button.FontSizeProperty, value.CancelButtonFontSize);

                _openButton!.SetDynamicResource(Button.BackgroundColorProperty, value.OpenButtonBackgroundColor);
                _openButton!.SetDynamicResource(Button.TextColorProperty, value.OpenButtonTextColor);
                _openButton!.SetDynamicResource(Button.FontFamilyProperty, value.OpenButtonFontFamily);
                _openButton.BorderWidth = value.OpenButtonBorderThickness;
                _openButton!.SetDynamicResource(Button.BorderColorProperty, value.OpenButtonBorderColor);
                _openButton!.SetDynamicResource(Button.CornerRadiusProperty, value.OpenButtonCornerRadius);
                _openButton!.SetDynamicResource(Button.FontSizeProperty, value.OpenButtonFontSize);

                BackgroundContent!.SetDynamicResource(BackgroundProperty, value.PopUpThemeSettings.BackgroundColor);
                BackgroundContent.StrokeThickness = value.PopUpThemeSettings.BorderThickness;
                BackgroundContent.Stroke = value.PopUpThemeSettings.BorderColor;

                TitleLabel!.SetDynamicResource(Label.FontFamilyProperty, value.PopUpThemeSettings.TitleLabelFontFamily);
                TitleLabel!.SetDynamicResource(Label.FontSizeProperty, value.PopUpThemeSettings.TitleLabelFontSize);
                TitleLabel!.SetDynamicResource(Label.TextColorProperty, value.PopUpThemeSettings.TitleLabelTextColor);

                CloseButton!.SetDynamicResource(Button.BackgroundColorProperty, value.PopUpThemeSettings.CloseButtonBackgroundColor);
                CloseButton!.SetDynamicResource(Button.BorderColorProperty, value.PopUpThemeSettings.CloseButtonBorderColor);
                CloseButton!.BorderWidth = value.PopUpThemeSettings.CloseButtonBorderWidth;
                CloseButton!.SetDynamicResource(Button.TextColorProperty, value.PopUpThemeSettings.CloseButtonTextColor);
                CloseButton!.SetDynamicResource(Button.FontFamilyProperty, value.PopUpThemeSettings.CloseButtonFontFamily);
                CloseButton!.SetDynamicResource(Button.FontSizeProperty, value.PopUpThemeSettings.CloseButtonFontSize);

                _description!.SetDynamicResource(Label.FontFamilyProperty, value.LabelFontFamily);
                _description!.SetDynamicResource(Label.FontSizeProperty, value.LabelFontSize);
                _description!.SetDynamicResource(Label.TextColorProperty, value.LabelTextColor);
            }
        }

        /// <summary>
        /// Overwrites only the description text; it throws if SetContent has not yet created the
        /// description label.
        /// </summary>
        internal string? Uri
        {
            set
            {
                _description!.Text = value;
            }
        }

        /// <summary>
        /// Both buttons exist from construction, so ApplyStyleForButtons and OnClose can reach them
        /// before SetContent; Cancel is listed before Open in the footer.
        /// </summary>
        internal HyperlinkDialog()
        {
            _cancelButton = new Button
            {
                Text = "CANCEL",
                WidthRequest = 75,
                Margin = new Thickness(5),
            };

            _openButton = new Button
            {
                Text = "OPEN",
                WidthRequest = 75,
                Margin = new Thickness(5)
            };

            this.AddFooterOptions(new List<Button>() { _cancelButton, _openButton });

            _openButton.Clicked += OpenButton_Clicked;
            _cancelButton.Clicked += CancelButton_Clicked;
        }

        /// <summary>
        /// Binds the three colour properties of each button to fixed hyperlink-alert theme keys,
        /// which replaces the keys that an earlier HyperlinkSettings assignment bound to those same
        /// properties.
        /// </summary>
        internal void ApplyStyleForButtons()
        {
            if(_cancelButton!= null)
            {
                _cancelButton.SetDynamicResource(Button.TextColorProperty, nameof(PdfViewerThemeKeys.HyperlinkNavigationAlertDialogCancelButtonTextColor));
                _cancelButton.SetDynamicResource(Button.BackgroundColorProperty, nameof(PdfViewerThemeKeys.HyperlinkNavigationAlertDialogCancelButtonBackgroundColor));
                _cancelButton.SetDynamicResource(Button.BorderColorProperty, nameof(PdfViewerThemeKeys.HyperlinkNavigationAlertDialogCancelButtonBorderColor));
            }

            if(_openButton != null)
            {
                _openButton.SetDynamicResource(Button.TextColorProperty, nameof(PdfViewerThemeKeys.HyperlinkNavigationAlertDialogOpenButtonTextColor));
                _openButton.SetDynamicResource(Button.BackgroundColorProperty, nameof(PdfViewerThemeKeys.HyperlinkNavigationAlertDialogOpenButtonBackgroundColor));
                _openButton.SetDynamicResource(Button.BorderColorProperty, nameof(PdfViewerThemeKeys.HyperlinkNavigationAlertDialogOpenButtonBorderColor));
            }
        }

        /// <summary>
        /// The Title setter builds the title label and close button on the first call and
        /// afterwards only changes the text. Each call creates a new description label, so bindings
        /// made on an earlier label do not carry over.
        /// </summary>
        internal void SetContent(string title, string description)
        {
            Title = title;
            CreateDescription();
            _description!.Text = description;
        }

        void CreateDescription()
        {
            _description = new Label
            {
                Margin = new Thickness(10, 5, 5, 5),
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
            };
            // The new label is handed to AddBody as the dialog body.
            AddBody(_description);
        }

        void OpenButton_Clicked(object? sender, EventArgs e)
        {
            // The link is opened before the viewer's navigation flag is cleared, and both happen
            // before Close raises CloseRequested. ParentView must be set, or the first line
            // throws.
            this.ParentView!.OpenHyperlink();
            this.ParentView!.IsNavigationDialogOpened = false;
            this.Close();
        }

        void CancelButton_Clicked(object? sender, EventArgs e)
        {
            this.Close();
        }
        protected override void OnClose()
        {
            // With no ParentView the check evaluates to false and nothing changes; on desktop the
            // cancel button's background is cleared on every close.
            if (this.ParentView?.IsDesktopPlatform() ?? false)
            {
                this._cancelButton!.BackgroundColor = Microsoft.Maui.Graphics.Colors.Transparent;
            }
        }
    }
}

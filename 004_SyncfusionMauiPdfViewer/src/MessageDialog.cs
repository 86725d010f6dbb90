/*
 * Shows a yes/no message with a title, a centred description, and No and Yes buttons in the
 * footer. SetContent builds the title row and description. MessageDialogSettings and
 * ApplyStyleForButtons then bind theme resource keys onto those parts and the buttons. Both
 * buttons only call Close, so either one leads to OnClose and CloseRequested, and nothing in this
 * class tells them apart. Every close resets the hosting viewer's form-field and annotation
 * changed flags.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Graphics.Internals;
using Syncfusion.Maui.PdfViewer.Internal;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    internal class MessageDialog : DialogBase
    {
        Label? _description;
        Button? _no, _yes;

        /// <summary>
        /// Requires SetContent and an assigned BackgroundContent first, because the description,
        /// title label, close button and Border are dereferenced without checks. Unlike
        /// HyperlinkDialog, every value here, border widths and stroke included, is bound as a
        /// resource key.
        /// </summary>
        internal MessageDialogThemeSettings MessageDialogSettings
        {
            set
            {
                _no!.SetDynamicResource(Button.BackgroundColorProperty, value.UINoButtonBackgroundColor);
                _no!.SetDynamicResource(Button.TextColorProperty, value.UINoButtonTextColor);
                _no!.SetDynamicResource(Button.FontFamilyProperty, value.UINoButtonFontFamily);
                _no!.SetDynamicResource(Button.BorderWidthProperty, value.UINoButtonBorderThickness);
                _no!.SetDynamicResource(Button.BorderColorProperty, value.UINoButtonBorderColor);
                _no!.SetDynamicResource(Button.CornerRadiusProperty, value.UINoButtonCornerRadius);
                _no!.SetDynamicResource(Button.FontSizeProperty, value.UINoButtonFontSize);

                _yes!.SetDynamicResource(Button.BackgroundColorProperty, value.UIYesButtonBackgroundColor);
                _yes!.SetDynamicResource(Button.TextColorProperty, value.UIYesButtonTextColor);
                _yes!.SetDynamicResource(Button.FontFamilyProperty, value.UIYesButtonFontFamily);
                _yes!.SetDynamicResource(Button.BorderWidthProperty, value.UIYesButtonBorderThickness);
                _yes!.SetDynamicResource(Button.BorderColorProperty, value.UIYesButtonBorderColor);
                _yes!.SetDynamicResource(Button.CornerRadiusProperty, value.UIYesButtonCornerRadius);
                _yes!.SetDynamicResource(Button.FontSizeProperty, value.UIYesButtonFontSize);

                BackgroundContent!.SetDynamicResource(BackgroundProperty, value.PopUpThemeSettings.BackgroundColor);
                BackgroundContent.SetDynamicResource(Border.StrokeThicknessProperty, value.PopUpThemeSettings.BorderThickness);
                BackgroundContent.SetDynamicResource(Border.StrokeProperty, value.PopUpThemeSettings.BorderColor);

                TitleLabel!.SetDynamicResource(Label.FontFamilyProperty, value.PopUpThemeSettings.TitleLabelFontFamily);
                TitleLabel!.SetDynamicResource(Label.FontSizeProperty, value.PopUpThemeSettings.TitleLabelFontSize);
                TitleLabel!.SetDynamicResource(Label.TextColorProperty, value.PopUpThemeSettings.TitleLabelTextColor);

                CloseButton!.SetDynamicResource(Button.BackgroundColorProperty, value.PopUpThemeSettings.CloseButtonBackgroundColor);
                CloseButton!.SetDynamicResource(Button.BorderColorProperty, value.PopUpThemeSettings.CloseButtonBorderColor);
                CloseButton!.SetDynamicResource(Button.BorderWidthProperty, value.PopUpThemeSettings.CloseButtonBorderWidth);
                CloseButton!.SetDynamicResource(Button.TextColorProperty, value.PopUpThemeSettings.CloseButtonTextColor);
                CloseButton!.SetDynamicResource(Button.FontFamilyProperty, value.PopUpThemeSettings.CloseButtonFontFamily);
                CloseButton!.SetDynamicResource(Button.FontSizeProperty, value.PopUpThemeSettings.CloseButtonFontSize);

                _description!.SetDynamicResource(Label.FontFamilyProperty, value.LabelFontFamily);
                _description!.SetDynamicResource(Label.FontSizeProperty, value.LabelFontSize);
                _description!.SetDynamicResource(Label.TextColorProperty, value.LabelTextColor);
            }
        }

        /// <summary>
        /// Re-binds the button colours to fixed message-dialog keys, which replaces any bindings
        /// that MessageDialogSettings made on the same properties.
        /// </summary>
        internal void ApplyStyleForButtons()
        {
            if(_no != null)
            {
                _no.SetDynamicResource(Button.BackgroundColorProperty, nameof(PdfViewerThemeKeys.MessageDialogNoButtonBackgroundColor));
                _no.SetDynamicResource(Button.TextColorProperty, nameof(PdfViewerThemeKeys.MessageDialogNoButtonTextColor));
                _no.SetDynamicResource(Button.BorderColorProperty, nameof(PdfViewerThemeKeys.MessageDialogNoButtonBorderColor));
            }

            if(_yes != null)
            {
                _yes.SetDynamicResource(Button.BackgroundColorProperty, nameof(PdfViewerThemeKeys.MessageDialogYesButtonBackgroundColor));
                _yes.SetDynamicResource(Button.TextColorProperty, nameof(PdfViewerThemeKeys.MessageDialogYesButtonTextColor));
                _yes.SetDynamicResource(Button.BorderColorProperty, nameof(PdfViewerThemeKeys.MessageDialogYesButtonBorderColor));
            }
        }

        /// <summary>
        /// The buttons exist from construction, and the footer order is No, then Yes.
        /// </summary>
        internal MessageDialog()
        {
            _no = new Button
            {
                Text = "NO",
                WidthRequest = 75,
                Margin = new Thickness(5),
            };

            _yes = new Button
            {
                Text = "YES",
                WidthRequest = 75,
                Margin = new Thickness(5),
            };

            this.AddFooterOptions(new List<Button>() { _no, _yes });

            // Both buttons share one handler, which only closes the dialog.
            _yes.Clicked += CloseButton_Clicked;
            _no.Clicked += CloseButton_Clicked;
        }

        /// <summary>
        /// Each call creates a new description label, so styling bound to an earlier label does not
        /// carry over.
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

            AddBody(_description);
        }

        void CloseButton_Clicked(object? sender, EventArgs e)
        {
            Close();
        }

        protected override void OnClose()
        {
            // The desktop check tolerates a missing ParentView, but the two flag writes below do
            // not, so closing requires a ParentView.
            if(this.ParentView?.IsDesktopPlatform() ?? false)
            {
                this._no!.BackgroundColor = Microsoft.Maui.Graphics.Colors.Transparent;
            }
            // Every way of closing, whether Yes, No, the close button or Escape through OnKeyDown,
            // resets both changed flags.
            this.ParentView!.IsFormFieldValueChanged = false;
            this.ParentView!.IsAnnotationValueChanged = false;
        }
    }
}

/*
 * Edits the text of a free-text annotation in a modal dialog built on DialogBase. The dialog has a
 * CustomizedEntry editor bound to the annotation, Cancel and Save buttons in the footer, and a
 * title row with a close button. The constructor creates the buttons and the title, but the editor
 * exists only after CreateDialog has run over an assigned BackgroundContent. Save reads the editor
 * and, for non-blank text, raises OkClicked and then closes; Cancel closes first and then raises
 * CancelClicked. The setters push colours, widths and sizes straight onto the buttons, and the two
 * theme callbacks re-bind theme resource keys.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.PdfViewer.Internal;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// IThemeElement lets the viewer call back on both control-level and application-level theme
    /// changes, and both callbacks here run the same re-binding.
    /// </summary>
    internal class FreeTextDialog : DialogBase, IThemeElement
    {
        #region Internal Variables
        /// <summary>
        /// Holds the editor text read at the most recent Save click, and keeps it even when it was
        /// blank and no event was raised; until the first Save click it keeps its default value.
        /// </summary>
        internal string Text { get; private set; }

        /// <summary>
        /// Assigned only in CreateDialog, so it is null before that. OnOkClicked dereferences it
        /// without a check, and ApplyDynamicStyles skips it while it is null.
        /// </summary>
        internal CustomizedEntry? FreeTextEditor { get; set; }

        /// <summary>
        /// Forwards to DialogBase.NormalBackgroundColor, which writes the outer dialog grid's
        /// background, so the grid must already exist, which happens once BackgroundContent is
        /// assigned.
        /// </summary>
        internal Color DialogAnnotationTextEditTopPanelBackgroundColor
        {
            set
            {
                this.NormalBackgroundColor = value;
            }
        }

        /// <summary>
        /// Colours the Border held in BackgroundContent; with nothing assigned there, the member
        /// access throws a NullReferenceException.
        /// </summary>
        internal Color DialogAnnotationTextEditBackgroundColor
        {
            set
            {
                this.BackgroundContent!.BackgroundColor = value;
            }
        }

        /// <summary>
        /// The title label exists from construction, because InitializeComponents assigns Title,
        /// and DialogBase creates the label on the first assignment.
        /// </summary>
        internal Color DialogAnnotationTextEditTextColor
        {
            set
            {
                this.TitleLabel!.TextColor = value;
            }
        }

        internal Color DialogAnnotationTextEditPlaceHolderColor
        {
            set
            {
            }
        }

        /// <summary>
        /// The hover, pressed and disabled Save setters below work on the StateExtension obtained
        /// by casting the TextColor, BorderColor, BorderWidth or BackgroundColor value held at the
        /// time; these plain setters replace that held value.
        /// </summary>
        internal Color SaveButtonTextColor
        {
            set
            {
                this._okButton!.TextColor = value;
            }
        }


        /// <summary>
        /// Sets only the hover colour on the StateExtension obtained from the Save button's current
        /// TextColor; the button's base TextColor is left as assigned.
        /// </summary>
        internal Color SaveButtonHoverTextColor
        {
            set
            {
                ((StateExtension)this._okButton!.TextColor).HoverColor = value;
            }
        }

        internal Color SaveButtonPressedTextColor
        {
            set
            {
                ((StateExtension)this._okButton!.TextColor).PressedColor = value;
            }
        }

        internal Color SaveButtonDisabledTextColor
        {
            set
            {
                ((StateExtension)this._okButton!.TextColor).DisabledColor = value;
            }
        }

        internal Color SaveButtonBorderColor
        {
            set
            {
                this._okButton!.BorderColor = value;
            }
        }

        /// <summary>
        /// Same pattern as the text-colour states, applied to the Save button's BorderColor.
        /// </summary>
        internal Color SaveButtonHoverBorderColor
        {
            set
            {
                ((StateExtension)this._okButton!.BorderColor).HoverColor = value;
            }
        }

        internal Color SaveButtonPressedBorderColor
        {
            set
            {
                ((StateExtension)this._okButton!.BorderColor).PressedColor = value;
            }
        }

        internal Color SaveButtonDisabledBorderColor
        {
            set
            {
                ((StateExtension)this._okButton!.BorderColor).DisabledColor = value;
            }
        }

        internal double SaveButtonBorderThickness
        {
            set
            {
                this._okButton!.BorderWidth = value;
            }
        }

        /// <summary>
        /// BorderWidth is a double, so here the state value goes through the cast from that number
        /// to StateExtension rather than through a colour.
        /// </summary>
        internal double SaveButtonHoverBorderThickness
        {
            set
            {
                ((StateExtension)this._okButton!.BorderWidth).HoverValue = value;
            }
        }

        internal double SaveButtonPressedBorderThickness
        {
            set
            {
                ((StateExtension)this._okButton!.BorderWidth).PressedValue = value;
            }
        }

        internal double SaveButtonDisabledBorderThickness
        {
            set
            {
                ((StateExtension)this._okButton!.BorderWidth).DisabledValue = value;
            }
        }

        internal Color SaveButtonBackgroundColor
        {
            set
            {
                this._okButton!.BackgroundColor = value;
            }
        }

        internal Color SaveButtonHoverBackgroundColor
        {
            set
            {
                ((StateExtension)this._okButton!.BackgroundColor).HoverColor = value;
            }
        }

        internal Color SaveButtonPressedBackgroundColor
        {
            set
            {
                ((StateExtension)this._okButton!.BackgroundColor).PressedColor = value;
            }
        }

        internal Color SaveButtonDisabledBackgroundColor
        {
            set
            {
                ((StateExtension)this._okButton!.BackgroundColor).DisabledColor = value;
            }
        }

        internal double SaveButtonFontSize
        {
            set
            {
                this._okButton!.FontSize = value;
            }
        }

        /// <summary>
        /// The cast truncates toward zero, so 4.7 gives a corner radius of 4 and 0.9 gives 0.
        /// </summary>
        internal double SaveButtonCornerRadius
        {
            set
            {
                this._okButton!.CornerRadius = (int)value;
            }
        }

        /// <summary>
        /// CloseButton is created when InitializeComponents assigns Title, so these close-button
        /// setters have a button to write to on any constructed dialog; the hover and pressed
        /// variants use the same StateExtension casts as the Save setters.
        /// </summary>
        internal Color CloseButtonIconBorderColor
        {
            set
            {
                this.CloseButton!.BorderColor = value;
            }
        }

        internal Color CloseButtonHoverIconBorderColor
        {
            set
            {
                ((StateExtension)this.CloseButton!.BorderColor).HoverColor = value;
            }
        }

        internal Color CloseButtonPressedIconBorderColor
        {
            set
            {
                ((StateExtension)this.CloseButton!.BorderColor).PressedColor = value;
            }
        }

        internal double CloseButtonIconBorderThickness
        {
            set
            {
                this.CloseButton!.BorderWidth = value;
            }
        }

        internal double CloseButtonHoverIconBorderThickness
        {
            set
            {
                ((StateExtension)this.CloseButton!.BorderWidth).HoverValue = value;
            }
        }

        internal double CloseButtonPressedIconBorderThickness
        {
            set
            {
                ((StateExtension)this.CloseButton!.BorderWidth).PressedValue = value;
            }
        }

        internal Color CloseButtonBackgroundColor
        {
            set
            {
              this.CloseButton!.BackgroundColor = value;
            }
        }

        internal Color CloseButtonHoverBackgroundColor
        {
            set
            {
                ((StateExtension)this.CloseButton!.BackgroundColor).HoverColor = value;
            }
        }

        internal Color CloseButtonPressedBackgroundColor
        {
            set
            {
                ((StateExtension)this.CloseButton!.BackgroundColor).PressedColor = value;
            }
        }

        internal double CloseButtonFontSize
        {
            set
            {
                this.CloseButton!.FontSize = value;
            }
        }

        internal Color CloseButtonIconForegroundColor
        {
            set
            {
                this.CloseButton!.TextColor = value;
            }
        }

        internal Color CloseButtonHoverIconForegroundColor
        {
            set
            {
                ((StateExtension)this.CloseButton!.TextColor).HoverColor = value;
            }
        }

        internal Color CloseButtonPressedIconForegroundColor
        {
            set
            {
                ((StateExtension)this.CloseButton!.TextColor).PressedColor = value;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Represents the method that handles the OkClicked event.
        /// </summary>
        internal event EventHandler<string>? OkClicked;

        /// <summary>
        /// Represents the method that handles the cancel clicked event.
        /// </summary>
        internal event EventHandler? CancelClicked;
        #endregion

        #region Fields

        /// <summary>
        /// _okButton is the SAVE button and _cancelButton the CANCEL button; both are created in
        /// InitializeComponents and are not reassigned anywhere else in this class.
        /// </summary>
        Button? _okButton, _cancelButton;
        /// <summary>
        /// The annotation passed to the CustomizedEntry when CreateDialog builds the editor.
        /// </summary>
        FreeTextAnnotation? _freeTextAnnotation;
        /// <summary>
        /// Two-row grid that holds the editor and becomes BackgroundContent's content in
        /// CreateDialog.
        /// </summary>
        Grid? _stackLayout;
        #endregion

        #region Constructor
        /// <summary>
        /// The annotation is stored before InitializeComponents runs; only CreateDialog reads it.
        /// </summary>
        internal FreeTextDialog( FreeTextAnnotation freeText)
        {
            _freeTextAnnotation = freeText;
            InitializeComponents();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the footer buttons and the title row only; BackgroundContent is not assigned
        /// here, so after this method there is no dialog grid and no editor.
        /// </summary>
        void InitializeComponents()
        {
            _cancelButton = new Button
            {
                Text = "CANCEL",
                WidthRequest = 140,
                Margin = new Thickness(5),
            };
            // Every style is bound by resource key rather than by value, so a switched theme
            // dictionary restyles the button. ApplyDynamicStyles later re-binds only the colour
            // keys.
            _cancelButton.SetDynamicResource(Button.BackgroundColorProperty, nameof(PdfViewerThemeKeys.FreeTextDialogCancelButtonBackgroundColor));
            _cancelButton.SetDynamicResource(Button.TextColorProperty, nameof(PdfViewerThemeKeys.FreeTextDialogCancelButtonTextColor));
            _cancelButton.SetDynamicResource(Button.FontFamilyProperty, nameof(PdfViewerThemeKeys.FreeTextDialogCancelButtonFontFamily));
            _cancelButton.SetDynamicResource(Button.BorderWidthProperty, nameof(PdfViewerThemeKeys.FreeTextDialogCancelButtonBorderThickness));
            _cancelButton.SetDynamicResource(Button.BorderColorProperty, nameof(PdfViewerThemeKeys.FreeTextDialogCancelButtonBorderColor));
            _cancelButton.SetDynamicResource(Button.CornerRadiusProperty, nameof(PdfViewerThemeKeys.FreeTextDialogCancelButtonCornerRadius));
            _okButton = new Button
            {
                Text = "SAVE",
                WidthRequest = 140,
                Margin = new Thickness(5),
            };
            _okButton.SetDynamicResource(Button.BackgroundColorProperty, nameof(PdfViewerThemeKeys.FreeTextDialogSaveButtonBackgroundColor));
            _okButton.SetDynamicResource(Button.TextColorProperty, nameof(PdfViewerThemeKeys.FreeTextDialogSaveButtonTextColor));
            _okButton.SetDynamicResource(Button.FontFamilyProperty, nameof(PdfViewerThemeKeys.FreeTextDialogSaveButtonFontFamily));
            _okButton.SetDynamicResource(Button.BorderWidthProperty, nameof(PdfViewerThemeKeys.FreeTextDialogSaveButtonBorderThickness));
            _okButton.SetDynamicResource(Button.BorderColorProperty, nameof(PdfViewerThemeKeys.FreeTextDialogSaveButtonBorderColor));
            _okButton.SetDynamicResource(Button.CornerRadiusProperty, nameof(PdfViewerThemeKeys.FreeTextDialogSaveButtonCornerRadius));
            // Footer order is Cancel, then Save. DialogBase.AddFooterOptions copies the buttons
            // into a list and does not read the margin argument.
            this.AddFooterOptions(new List<Button>() { _cancelButton, _okButton }, new Thickness(15));
            _cancelButton.Clicked += OnCancelClicked;
            _okButton.Clicked += OnOkClicked;
            // The first assignment of Title makes DialogBase build the title label and close
            // button and pass their row to its own AddBody, which places views only once a dialog
            // grid exists; no grid exists yet at this point.
            this.Title = "Annotation text";
            // Matches the 290 minimum width that CreateDialog gives the editor.
            this.MinimumWidthRequest = 290;
        }

        /// <summary>
        /// To add body view.
        /// </summary>
        /// <param name="view">View to be added.</param>
        new void AddBody(View view)
        {
            // This hides DialogBase.AddBody rather than overriding it, so DialogBase methods such
            // as CreateTitle still reach the base version; only calls made inside this class reach
            // this one. Nothing is placed while the dialog grid is missing.
            if (Dialog == null)
                return;
            // Replaces whatever body BackgroundContent held, such as the editor grid that
            // CreateDialog places.
            if (BackgroundContent != null)
                BackgroundContent.Content = view;
        }

        /// <summary>
        /// Removes the child at row.
        /// </summary>
        /// <param name="rowIndex">The row index.</param>
        new void RemoveChildAtRow(int rowIndex)
        {
            if (this.Dialog != null)
            {
                // GetValue returns a boxed int and Equals compares values. For example, with
                // rowIndex 1, only the first child whose Grid.Row is 1 is removed, and later
                // children in that row stay.
                this.Dialog.Children.Remove(Dialog?.Children.Select(x => (View)x).FirstOrDefault(x => x.GetValue(Grid.RowProperty).Equals(rowIndex)));
            }
        }

        /// <summary>
        /// To create Dialog.
        /// </summary>
        new void CreateDialog()
        {
            // Rebuilds the shadowed outer grid around the current BackgroundContent before the
            // editor goes in. BackgroundContent must already be assigned, because its Content is
            // set below without a check.
            base.CreateDialog();
            _stackLayout = new Grid() { RowDefinitions = [new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Star)] };
            // The requested height is 120, with 32 as the floor when the layout has less room.
            FreeTextEditor = new CustomizedEntry(_freeTextAnnotation!)
            {
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 120,
                MinimumHeightRequest = 32,
            };
            _stackLayout.Children.Add(FreeTextEditor);

            // Replaces any earlier body of the Border, including the title row if AddBody had
            // placed one there.
            this.BackgroundContent!.Content = _stackLayout;
            // InitiateEditor is called only after the editor has been added to the grid that now
            // sits inside BackgroundContent.
            FreeTextEditor.InitiateEditor();
            FreeTextEditor.MinimumWidthRequest = 290;

            Grid.SetColumn(FreeTextEditor, 0);
            Grid.SetRow(FreeTextEditor, 3);
        }
        #endregion

        #region Override
        /// <summary>
        /// Invoked whenever the effective value of any dependency property on this <see cref="FreeTextDialog"/> has been updated. The specific dependency property that changed is reported in the event data.
        /// </summary>
        protected override void OnParentChanged()
        {
            base.OnParentChanged();
            // After DialogBase resets the close button on removal from the parent, this also
            // clears the cancel button's background to transparent. The cancel button exists from
            // construction.
            if (Parent == null)
            {
                _cancelButton!.BackgroundColor = Colors.Transparent;
            }
        }
        #endregion

        #region Event handlers
        /// <summary>
        /// OnCancelClicked 
        /// </summary>
        void OnCancelClicked(object? sender, EventArgs e)
        {
            // Close runs first, which calls OnClose and raises CloseRequested. CancelClicked then
            // passes the clicked button as sender, whereas OkClicked passes the dialog.
            this.Close();
            this.CancelClicked?.Invoke(sender, e);
        }

        /// <summary>
        /// To handle ok clicked event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event arguments.</param>
        void OnOkClicked(object? sender, EventArgs e)
        {
            // Stored even when it turns out blank, so Text always reflects the last Save click.
            Text = FreeTextEditor!.Text;
            // Empty or whitespace-only text, for example "   ", leaves the dialog open and raises
            // nothing. Otherwise OkClicked carries the text first, and Close then raises
            // CloseRequested.
            if (!string.IsNullOrWhiteSpace(Text))
            {
                OkClicked?.Invoke(this, Text);
                this.Close();
            }
        }
        #endregion

        #region IThemeElement
        /// <summary>
        /// Re-binds the colour keys of the buttons, the editor and the two backgrounds, and the
        /// semi-transparent background of the view itself. Font, border width and corner radius
        /// keys bound in InitializeComponents are not repeated here. The null-conditional calls let
        /// this run before CreateDialog, when the editor and dialog grid are still null.
        /// </summary>
        void ApplyDynamicStyles()
        {
            _cancelButton?.SetDynamicResource(Button.BackgroundColorProperty, nameof(PdfViewerThemeKeys.FreeTextDialogCancelButtonBackgroundColor));
            _cancelButton?.SetDynamicResource(Button.TextColorProperty, nameof(PdfViewerThemeKeys.FreeTextDialogCancelButtonTextColor));
            _cancelButton?.SetDynamicResource(Button.BorderColorProperty, nameof(PdfViewerThemeKeys.FreeTextDialogCancelButtonBorderColor));
            _okButton?.SetDynamicResource(Button.BackgroundColorProperty, nameof(PdfViewerThemeKeys.FreeTextDialogSaveButtonBackgroundColor));
            _okButton?.SetDynamicResource(Button.TextColorProperty, nameof(PdfViewerThemeKeys.FreeTextDialogSaveButtonTextColor));
            _okButton?.SetDynamicResource(Button.BorderColorProperty, nameof(PdfViewerThemeKeys.FreeTextDialogSaveButtonBorderColor));
            CloseButton?.SetDynamicResource(Button.BackgroundColorProperty, nameof(PdfViewerThemeKeys.CloseButtonBackgroundColor));
            CloseButton?.SetDynamicResource(Button.BorderColorProperty, nameof(PdfViewerThemeKeys.CloseButtonIconBorderColor));
            CloseButton?.SetDynamicResource(Button.TextColorProperty, nameof(PdfViewerThemeKeys.CloseButtonIconForegroundColor));
            this.SetDynamicResource(BackgroundProperty, nameof(PdfViewerThemeKeys.SemiTransparentBackgroundColor));
            FreeTextEditor?.SetDynamicResource(CustomizedEntry.TextColorProperty, nameof(PdfViewerThemeKeys.PdfViewerDialogEditBoxTextColor));
            FreeTextEditor?.SetDynamicResource(CustomizedEntry.BackgroundColorProperty, nameof(PdfViewerThemeKeys.PdfViewerDialogEditBoxBackground));
            BackgroundContent?.SetDynamicResource(BackgroundColorProperty, nameof(PdfViewerThemeKeys.PdfViewerDialogEditBoxBackground));
            Dialog?.SetDynamicResource(BackgroundColorProperty, nameof(PdfViewerThemeKeys.FreeTextDialogNormalBackgroundColor));
        }

        /// <summary>
        /// Called when theme has been changed in PdfViewer.
        /// </summary>
        /// <param name="oldTheme">The old theme.</param>
        /// <param name="newTheme">The new theme.</param>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            // The old and new theme names are not used; both callbacks re-bind the same keys.
            ApplyDynamicStyles();
        }

        /// <summary>
        /// Called when theme has been changed in application level.
        /// </summary>
        /// <param name="oldTheme">The old theme.</param>
        /// <param name="newTheme">The new theme.</param>
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            ApplyDynamicStyles();
        }
        #endregion
    }
}

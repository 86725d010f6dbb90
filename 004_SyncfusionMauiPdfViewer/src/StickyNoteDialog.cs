using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Text;
#if ANDROID
using Android.App;
using Android.Content;
using AndroidX.AppCompat.App;
using Microsoft.Maui.Platform;
using Syncfusion.Maui.PdfViewer.Platforms.Android;
#endif
using EditorHandler = Microsoft.Maui.Handlers.EditorHandler;
namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a custom ContentView that serves as a Sticky note dialog.
    /// </summary>
    internal partial class StickyNoteDialog : ContentView
    {
        /// <summary>
        /// Gets or sets the author name content label.
        /// </summary>
        internal Label AuthorNameLabel
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the UI label representing the date and time in the sticky node dialog.
        /// </summary>
        internal Label DateAndTimeLabel
        {
            get; set;
        }

        internal Button CloseButton
        {
            get; set;
        }

        internal Button SaveButton
        {
            get; set;
        }

        internal Button EditButton
        {
            get; set;
        }
        internal event EventHandler<EventArgs>? StickNoteTextSubmitted;

        /// <summary>
        ///  Gets or sets the entry sticky node.
        /// </summary>
        internal CustomizedEntry? StickyNoteEditor
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the top most sticky node panel background color.
        /// </summary>
        // the dialog’s top panel background color.
        internal Color DialogAnnotationTextEditTopPanelBackgroundColor
        {
            set
            {
                if (StickyNoteEditor?.Parent?.Parent is BoxView topPanelBox)
                {
                    topPanelBox.Background = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Sticky node background color.
        /// </summary>
        internal Color DialogAnnotationTextEditBackgroundColor
        {
            set
            {
                if (StickyNoteEditor != null)
                {
                    StickyNoteEditor.BackgroundColor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the StickyNote text color.
        /// </summary>
        internal Color DialogAnnotationTextEditTextColor
        {
            set
            {
                if (StickyNoteEditor != null)
                {
                    StickyNoteEditor.TextColor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the place holder color.
        /// </summary>
        internal Color DialogAnnotationTextEditPlaceHolderColor
        {
            set
            {
                if (StickyNoteEditor != null)
                {
                    StickyNoteEditor.PlaceholderColor = value;
                    StickyNoteEditor.UpdateTextEditorStyle("PlaceholderColor");
                }
            }
        }

        internal Color SaveButtonTextColor
        {
            set
            {
                if (SaveButton is CustomButton saveButton)
                {
                    saveButton.TextColor = value;
                }
            }
        }

        internal Color SaveButtonHoverTextColor
        {
            set; get;
        }

        internal Color SaveButtonPressedTextColor
        {
            set; get;
        }

        internal Color SaveButtonDisabledTextColor
        {
            set; get;
        }

        internal Color SaveButtonBorderColor
        {
            set
            {
                if (SaveButton is CustomButton saveButton)
                {
                    saveButton.BorderColor = value;
                }
            }
        }

        internal Color SaveButtonHoverBorderColor
        {
            set; get;
        }

        internal Color SaveButtonPressedBorderColor
        {
            set; get;
        }

        internal Color SaveButtonDisabledBorderColor
        {
            set; get;
        }

        internal double SaveButtonBorderThickness
        {
            set
            {
                if (SaveButton is CustomButton saveButton)
                {
                    saveButton.BorderWidth = value;
                }
            }
        }

        internal double SaveButtonHoverBorderThickness
        {
            set; get;
        }

        internal double SaveButtonPressedBorderThickness
        {
            set; get;
        }

        internal double SaveButtonDisabledBorderThickness
        {
            set; get;
        }

        internal Color SaveButtonBackgroundColor
        {
            set
            {
                if (SaveButton is CustomButton saveButton)
                {
                    saveButton.BackgroundColor = value;
                }
            }
        }

        internal Color SaveButtonHoverBackgroundColor
        {
            set; get;
        }

        internal Color SaveButtonPressedBackgroundColor
        {
            set; get;
        }

        internal Color SaveButtonDisabledBackgroundColor
        {
            set; get;
        }

        internal double SaveButtonFontSize
        {
            set
            {
                if (SaveButton is CustomButton saveButton)
                {
                    saveButton.FontSize = value;
                }
            }
        }

        internal double SaveButtonCornerRadius
        {
            set
            {
                if (SaveButton is CustomButton saveButton)
                {
                    saveButton.CornerRadius = value;
                }
            }
        }

        internal Color CloseButtonIconBorderColor
        {
            set; get;
        }


        internal Color CloseButtonHoverIconBorderColor
        {
            set; get;
        }

        internal Color CloseButtonPressedIconBorderColor
        {
            set; get;
        }

        internal double CloseButtonIconBorderThickness
        {
            set; get;
        }

        internal double CloseButtonHoverIconBorderThickness
        {
            set; get;
        }

        internal double CloseButtonPressedIconBorderThickness
        {
            set; get;
        }

        internal Color CloseButtonBackgroundColor
        {
            set
            {
                if (CloseButton is CustomButton closeButton)
                {
                    closeButton.BackgroundColor = value;
                }
            }
        }

        internal Color CloseButtonHoverBackgroundColor
        {
            set; get;
        }

        internal Color CloseButtonPressedBackgroundColor
        {
            set; get;
        }

        internal double CloseButtonFontSize
        {
            set
            {
                if (CloseButton is CustomButton closeButton)
                {
                    closeButton.FontSize = value;
                }
            }
        }

        internal Color CloseButtonIconForegroundColor
        {
            set
            {
                if (CloseButton is CustomButton closeButton)
                {
                    closeButton.FontIconForegroundColor = value;
                }
            }
        }


        internal Color CloseButtonHoverIconForegroundColor
        {
            set; get;
        }

        internal Color CloseButtonPressedIconForegroundColor
        {
            set; get;
        }

        internal Color EditButtonIconBorderColor
        {
            set; get;
        }

        internal Color EditButtonHoverIconBorderColor
        {
            set; get;
        }

        internal Color EditButtonPressedIconBorderColor
        {
            set; get;
        }

        internal double EditButtonIconBorderThickness
        {
            set; get;
        }

        internal double EditButtonHoverIconBorderThickness
        {
            set; get;
        }

        internal double EditButtonPressedIconBorderThickness
        {
            set; get;
        }

        internal Color EditButtonBackgroundColor
        {
            set
            {
                if (EditButton is CustomButton editButton)
                {
                    editButton.BackgroundColor = value;
                }
            }
        }

        internal Color EditButtonHoverBackgroundColor
        {
            set; get;
        }

        internal Color EditButtonPressedBackgroundColor
        {
            set; get;
        }

        internal double EditButtonFontSize
        {
            set
            {
                if (EditButton is CustomButton editButton)
                {
                    editButton.FontSize = value;
                }
            }
        }

        internal Color EditButtonIconForegroundColor
        {
            set
            {
                if (EditButton is CustomButton editButton)
                {
                    editButton.FontIconForegroundColor = value;
                }
            }
        }

        internal Color EditButtonHoverIconForegroundColor
        {
            set; get;
        }

        internal Color EditButtonPressedIconForegroundColor
        {
            set; get;
        }

        #region DialogInterface

        internal event EventHandler<EventArgs>? CloseRequested;

        /// <summary>
        /// Gets or sets the stick note text. 
        /// </summary>
        internal string StickNoteText
        {
            set
            {
                if (StickyNoteEditor is not null)
                {
                    StickyNoteEditor.Text = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the date time property of the sticky node.
        /// </summary>
        internal string StickNoteDateTime
        {
            set
            {
                if (DateAndTimeLabel is not null)
                {
                    DateAndTimeLabel.Text = value;
                }
            }
        }

        internal string StickNoteAuthorName
        {
            set
            {
                if (AuthorNameLabel is not null)
                {
                    AuthorNameLabel.Text = value;
                }
            }
        }

        internal Color NormalBackgroundColor
        {
            set
            {
                if (StickyNoteEditor is not null)
                {
                    StickyNoteEditor.BackgroundColor = value;
                }
            }
        }

        private AnnotationSettings _annotationSettings { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="StickyNoteDialog"/> class.
        /// </summary>
        internal StickyNoteDialog(AnnotationSettings annotationSettings)
        {
            _annotationSettings = annotationSettings;
            CreateDialog();
        }

        private void AddBody(View view)
        {
            var group = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star)
                },
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Star),
                    new RowDefinition(GridLength.Star),
                    new RowDefinition(GridLength.Star),
                    new RowDefinition(GridLength.Star),
                    new RowDefinition(GridLength.Star),
                    new RowDefinition(GridLength.Star),
                    new RowDefinition(GridLength.Star),
                    new RowDefinition(GridLength.Star),
                    new RowDefinition(GridLength.Star),
                    new RowDefinition(GridLength.Star),
                    new RowDefinition(GridLength.Star)
                },
            };

            var outerGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Star),
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto)
                }
            };

            var stickyNoteAuthorLayout = new VerticalStackLayout
            {
                Spacing = 5,
                VerticalOptions = LayoutOptions.Fill,
                StyleId = "StickyNoteAuthorLayout"
            };

            AuthorNameLabel = new Label()
            {
                StyleId = "AuthorNameLabel",
                Style = GetStyle("S_PdfViewer_Label"),
            } as Label;

            DateAndTimeLabel = new Label(){
                StyleId = "dateAndTime",
                Style = GetStyle("S_PdfViewer_Label"),
            } as Label;


            stickyNoteAuthorLayout.Children.Add(AuthorNameLabel);
            stickyNoteAuthorLayout.Children.Add(DateAndTimeLabel);

            outerGrid.Add(stickyNoteAuthorLayout, 0, 0);


            group.Add(outerGrid, 0, 0);
            StickyNoteEditor = new CustomizedEntry()
            {
                StyleId="AnnotationTextEditor",
                Style = GetStyle("S_PdfViewer_DialogEditEntryStyle"),
                VerticalOptions = LayoutOptions.Fill
            };
            StickyNoteEditor.Focused += this.StickyNoteEditor_Focused;
            StickyNoteEditor.TextChanged += this.StickyNoteEntry_TextChanged;
            group.Add(StickyNoteEditor, 0, 1);
            RowDefinition rowDefinition2 = new RowDefinition() { Height = 36 };
            group.RowDefinitions.Add(rowDefinition2);
            var buttonGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Auto)
                }
            };

            SaveButton = new CustomButton
            {
                Text = _annotationSettings.SaveButtonLabel ?? "Save",
                StyleId = "SaveButton"
            };
            SaveButton.Style = GetStyle("S_PdfViewer_SaveButtonStyle");
            SaveButton.Command = new Command(this.ExecuteOkCommand);
            SaveButton.CommandParameter = "Save";
            SaveButton.IsEnabled = false;

            EditButton = new CustomButton { StyleId = "EditButton" };
            EditButton.Style = GetStyle("S_PdfViewer_EditButtonStyle");
            EditButton.Command = new Command(this.ExecuteEditCommand);
            EditButton.CommandParameter = "Edit";

            CloseButton = new CustomButton { StyleId = "CloseButton" };
            CloseButton.Style = GetStyle("S_PdfViewer_CloseButtonStyle");
            CloseButton.Clicked += this.CloseButton_Clicked;
            buttonGrid.Add(EditButton, 0, 0);
            buttonGrid.Add(SaveButton, 1, 0);
            buttonGrid.Add(CloseButton, 2, 0);
            buttonGrid.StyleId = "stickyNoteButtonLayout";
            group.Add(buttonGrid, 0, 2);
            group.Style = GetStyle("S_PdfViewer_DialogBackground");
            DynamicResourceExt.SetStyle(group);
            DynamicResourceExt.SetStyle(outerGrid);
            DynamicResourceExt.SetStyle(stickyNoteAuthorLayout);
            DynamicResourceExt.SetStyle(AuthorNameLabel);
            DynamicResourceExt.SetStyle(DateAndTimeLabel);
            DynamicResourceExt.SetStyle(StickyNoteEditor);
            DynamicResourceExt.SetStyle(EditButton);
            DynamicResourceExt.SetStyle(SaveButton);
            DynamicResourceExt.SetStyle(CloseButton);
            DynamicResourceExt.SetStyle(buttonGrid);
            view.Style = GetStyle("S_PM_DialogBGDesign");
#if IOS
            StickyNoteEditor.AddUITapGesture();
#endif           
            view.SetDynamicResource(VisualElement.MinimumWidthRequestProperty, "DialogMinWidthRequest");
            view.SetDynamicResource(VisualElement.MaximumWidthRequestProperty, "DialogMaxWidthRequest");
            view.SetDynamicResource(VisualElement.MinimumHeightRequestProperty, "DialogMinHeightRequest");
            view.SetDynamicResource(VisualElement.MaximumHeightRequestProperty, "DialogMaxHeightRequest");
            view.HorizontalOptions = LayoutOptions.Start;
            view.VerticalOptions = LayoutOptions.Start;
            view.IsVisible = true;
            if (view is ContentView contentView)
            {
                contentView.Content = group;
            }
            view.SetDynamicResource(ContentView.PaddingProperty, "StickyNoteDialogPadding");
            view.StyleId = "stickyNotePopupContentView";
        }

        private void CreateDialog()
        {
            AddBody(this);
        }

        protected override void OnParentChanged()
        {
            base.OnParentChanged();
            if (Parent is not null)
            {
                if (SaveButton is not null)
                {
                    SaveButton.Text = _annotationSettings.SaveButtonLabel ?? "Save";
                }
            }
        }

        private void StickyNoteEditor_Focused(object sender, FocusEventArgs e)
        {
#if IOS || MACCATALYST
            PdfPagesView? pdfPageView = (_annotationSettings?.PdfViewer?.D_ParentLayout as VerticalDocumentLayout)?.MainView?.ChildrenLayout as PdfPagesView;
            pdfPageView?.AttachedView?.RemoveUITapGesture();
#endif
#if ANDROID
            StickyNoteEditor?.UpdateTextEditorStyle("Keyboard");
#endif
        }

        private void StickyNoteEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            var haveText = !(string.IsNullOrEmpty(StickyNoteEditor?.Text) || string.IsNullOrWhiteSpace(StickyNoteEditor?.Text));

            if (SaveButton is not null)
            {
                SaveButton.IsEnabled = haveText;
            }
        }

        private void ExecuteOkCommand()
        {
            if (StickyNoteEditor is not null && _annotationSettings.StickyNoteAnnotation is not null)
            {
#if IOS || MACCATALYST
                var author = Registration.LicenseKeyHandler.GetUserName();
                _annotationSettings.StickyNoteAnnotation.ChangedAuthor = (StickyNoteEditor ).Text != _annotationSettings.StickyNoteAnnotation.Text;
                if (_annotationSettings.StickyNoteAnnotation.ChangedAuthor == true && author != null)
                    _annotationSettings.StickyNoteAnnotation.AuthorName = author;
                (_annotationSettings.StickyNoteAnnotation).Author = _annotationSettings.StickyNoteAnnotation.AuthorName;
                var time = DateTime.Now;
                var timeString = time.ToString("MMM dd, yyyy HH:mm tt");
                _annotationSettings.StickyNoteAnnotation.ChangedTime = timeString;
                _annotationSettings.StickyNoteAnnotation.Text = StickyNoteEditor.Text;
                _annotationSettings.StickyNoteAnnotation.Status = "None";

                var annotationsController = _annotationSettings.PdfViewer?.AnnotationsController;
                var modifiedAnnotation = new ModifiedText()
                {
                    Annotation = _annotationSettings.StickyNoteAnnotation,
                    Text = _annotationSettings.StickyNoteAnnotation.Text
                };
                if (annotationsController != null)
                {
                    if (annotationsController.DeletedAnnotation != null)
                    {
                        _annotationSettings.StickyNoteAnnotation.Bounds = _annotationSettings.StickyNoteAnnotation.PreviousBounds;
                    }

                    if (!_annotationSettings.StickyNoteAnnotation.IsUndone && !_annotationSettings.StickyNoteAnnotation.IsRedone)
                    {
                        if (_annotationSettings.StickyNoteAnnotation.ChangedAuthor == true && annotationsController?.PropertyChangedHistory != null)
                        {
                            annotationsController.RaisePropertyChangedHistoryEvent(_annotationSettings.StickyNoteAnnotation, "Author", _annotationSettings.StickyNoteAnnotation.AuthorName);
                        }
                        else if (annotationsController?.PropertyChangedHistory != null)
                        {
                            annotationsController.PropertyChangedHistory.RemoveAll(history => history.ChangedProperty == "Author");
                        }
                        annotationsController?.RaiseModifiedHistoryEvent(_annotationSettings.StickyNoteAnnotation, modifiedAnnotation);
                    }
                }
#endif
                _annotationSettings.PdfViewer?.InvalidateDrawable();
            }
            _annotationSettings.PdfViewer?.AnnotationSettings.HideStickyNoteInput();
            StickNoteTextSubmitted?.Invoke(this, EventArgs.Empty);
#if IOS || MACCATALYST
            (_annotationSettings.PdfViewer?.D_ParentLayout as VerticalDocumentLayout)?.MainView?.Focus();
#endif
        }

        private void ExecuteEditCommand()
        {
            var signatureEditor = StickyNoteEditor;
            if (signatureEditor is not null)
            {
                StickyNoteEditor?.TryFocus();
#if ANDROID
                var imm = Android.App.Application.Context?.GetSystemService(Context.InputMethodService) as Android.Views.InputMethods.InputMethodManager;
                imm?.ShowSoftInput(signatureEditor?.Handler?.PlatformView as Android.Widget.EditText, Android.Views.InputMethods.ShowFlags.Implicit);
#endif
#if IOS || MACCATALYST
                if (signatureEditor.Handler?.PlatformView is UIKit.UITextView editText)
                {
                    editText.BecomeFirstResponder();
                    UIKit.UITextPosition endPosition = editText.EndOfDocument;
                    _ = editText.SelectedTextRange;
                    editText.SelectedTextRange = editText.GetTextRange(start: endPosition, end: endPosition);
                }
#endif
            }
        }

        private void CloseButton_Clicked(object? sender, EventArgs e)
        {
            Button? button = sender as Button;
            if(button != null)
                ResetButtonStyleOnClose(button);
            OnClose();
        }

        private void ResetButtonStyleOnClose(object button)
        {
            if (button is CustomButton buttonStyle)
            {
                buttonStyle.BackgroundColor = buttonStyle.BackgroundColor;
                buttonStyle.BorderColor = buttonStyle.BorderColor;
                buttonStyle.BorderWidth = buttonStyle.BorderWidth;
                buttonStyle.FontIconForegroundColor = buttonStyle.FontIconForegroundColor;
            }
        }

        internal void Reset()
        {
            AuthorNameLabel.Text = string.Empty;
            DateAndTimeLabel.Text = string.Empty;
            if (StickyNoteEditor is not null)
            {
                StickyNoteEditor.Text = string.Empty;
            }
            if (SaveButton is not null)
            {
                SaveButton.IsEnabled = false;
            }
        }

        internal void SetAnnotationAndStickyText(StickyNoteAnnotation annotation)
        {
            if (StickyNoteEditor is not null)
            {
                StickyNoteEditor.Text = annotation.Text;
                StickyNoteEditor.Annotation = annotation;
            }
        }

        private void RemoveChildAtRow(int rowIndex)
        {
            var childToRemove = (this.Content as Grid)?.Children
                                    .FirstOrDefault(child => Grid.GetRow((child as BindableObject)!) == rowIndex);

            if (childToRemove is not null && this.Content is Grid grid)
            {
                grid.Children.Remove(childToRemove);
            }
        }
        #endregion

        #region Event handlers

        private void OnClose()
        {
            if (AuthorNameLabel is not null)
            {
                AuthorNameLabel.Text = string.Empty;
            }

            if (DateAndTimeLabel is not null)
            {
                DateAndTimeLabel.Text = string.Empty;
            }

            if (StickyNoteEditor is not null)
            {
                StickyNoteEditor.Text = string.Empty;
            }

#if IOS || MACCATALYST                             
            (_annotationSettings.StickyNoteAnnotation?.PdfViewer?.D_ParentLayout as VerticalDocumentLayout)?.MainView?.Focus();
#endif
            CloseRequested?.Invoke(this, EventArgs.Empty);
        }

       

        #endregion
    }
}

using System;
using System.ComponentModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Platform;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Class TextView.
    /// </summary>
    internal class TextView : SfContentView, IAnnotationView, ITouchListener, ITextState
    {
        private IToolbarActions toolbarActions;
        /// <summary>
        /// The MAUI Editor control for multi-line text input. The OnEditorFocused and
        /// OnEditorUnfocused handlers take FocusEventArgs, which matches its Focused and Unfocused
        /// events, and OnEditorTextChanged takes TextChangedEventArgs, which matches its
        /// TextChanged event.
        /// </summary>
        private Editor editor;
        private ImageEditorTextSettings textSettings;
        private IImageEditor imageEditorInfo;
        private AnnotationCache annotationCache;
        /// <summary>
        /// Rect is a value type, so this starts as the empty rect at (0, 0) with zero size rather
        /// than null.
        /// </summary>
        private Rect transformEdge;
        private bool isTransformPressed;
        /// <summary>
        /// Also starts as (0, 0, 0, 0). A zero width or height here is the only sign that no
        /// position has been stored yet.
        /// </summary>
        private Rect editorPosition;
        private bool isManualFocus;
        private bool isEditingEnabled;
        /// <summary>
        /// Must be non-null whenever AnnotationId is read, because that getter calls ToString on it
        /// and a null here throws NullReferenceException.
        /// </summary>
        private object textId;
        /// <summary>
        /// Starts at 0, so the text view reads as unrotated until a value is stored.
        /// </summary>
        private double currentRotation;
        private IAnnotationLayout annotationLayoutInfo;
        private bool isInternalPropertyChange;
        private string text;
        private Rect relativePosition;
        private double textScale = 1;
        private readonly AnnotationGesture gesture = new AnnotationGesture();
        private AnnotationCache? editingState;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextView"/> class.
        /// </summary>
        /// <param name="annotationLayout">The annotation layout.</param>
        /// <param name="imageEditorInfo">The editor details</param>
        /// <param name="text">The text.</param>
        /// <param name="textSettings">The text settings.</param>
        /// <param name="annotationDetails">Specifies the shape annotation details.</param>
        /// <param name="toolbarActions">Specifies editor toolbar actions.</param>
        internal TextView(IAnnotationLayout annotationLayout, IImageEditor imageEditorInfo, string text, ImageEditorTextSettings textSettings, AnnotationCache annotationDetails, IToolbarActions toolbarActions)
        {
            this.annotationLayoutInfo = annotationLayout;
            this.imageEditorInfo = imageEditorInfo;
            this.text = text;
            this.textSettings = textSettings;
            this.toolbarActions = toolbarActions;
            this.annotationCache = annotationDetails;
            this.textId = annotationDetails?.AnnotationId ?? textSettings.Id ?? Guid.NewGuid();
            this.currentRotation = textSettings.RotationAngle;
            this.HorizontalOptions = LayoutOptions.Start;
            this.VerticalOptions = LayoutOptions.Start;
            this.editor = new Editor() { IsVisible = false, Text = text };
            this.Content = this.editor;
            this.SetEditorSettings();
            this.SetInitialEditorPosition(annotationDetails);
            this.WireEvent(false);
            if (annotationDetails == null)
            {
                this.toolbarActions.PushUndoStack(new EditorAction() { ActionState = ActionState.Annotations, AnnotationCache = ((IAnnotationView)this).CreateAnnotationCache(AnnotationCacheAction.Add) }, false);
            }
        }

        /// <summary>
        /// Gets the text id.
        /// </summary>
        /// <value>The text id.</value>
        object IAnnotationView.AnnotationId => this.textId.ToString();

        /// <summary>
        /// Gets the type of the shape.
        /// </summary>
        /// <value>The type of the shape.</value>
        AnnotationShape IAnnotationView.AnnotationShape => AnnotationShape.Text;

        /// <summary>
        /// Gets where the text lies in the layout.
        /// </summary>
        Rect IAnnotationView.AnnotationBounds => this.editorPosition = ImageHelper.ToView(this.relativePosition, this.annotationLayoutInfo.ImageFrame);

        /// <summary>
        /// Gets the text shown.
        /// </summary>
        internal string Text => this.text;

        /// <summary>
        /// Gets the editor the text is typed into while it is edited.
        /// </summary>
        internal Editor Editor => this.editor;

        /// <summary>
        /// A record of the text as it is now.
        /// </summary>
        AnnotationCache IAnnotationView.CreateAnnotationCache(AnnotationCacheAction cacheAction) => new AnnotationCache()
        {
            CacheAction = cacheAction,
            AnnotationId = this.textId.ToString(),
            ShapeType = AnnotationShape.Text,
            AnnotationSettings = this.textSettings,
            RelativeRect = this.relativePosition,
            Text = this.text,
            TextScale = this.textScale,
            Rotation = this.currentRotation,
            ViewSize = this.annotationLayoutInfo.ImageSize,
            CurrentZIndex = this.annotationLayoutInfo.GetCurrentZIndex(this),
        };

        /// <summary>
        /// Moves, resizes or turns the text as the pointer goes.
        /// </summary>
        void ITouchListener.OnTouch(Syncfusion.Maui.Core.Internals.PointerEventArgs e)
        {
            switch (e.Action)
            {
                case PointerActions.Pressed:
                    this.SetPressedDetails(e.TouchPoint);
                    break;
                case PointerActions.Moved when this.gesture.IsPressed:
                    (Rect box, double rotation) = this.gesture.Move(e.TouchPoint, this.textSettings);
                    this.textScale *= this.editorPosition.Width > 0 ? box.Width / this.editorPosition.Width : 1;
                    this.relativePosition = ImageHelper.ToRelative(box, this.annotationLayoutInfo.ImageFrame);
                    this.currentRotation = rotation;
                    this.InvalidateView();
                    break;
                case PointerActions.Released:
                case PointerActions.Cancelled:
                    this.ResetPressedDetails();
                    break;
            }
        }

        /// <summary>
        /// On double tap on view.
        /// </summary>
        void IAnnotationView.OnDoubleTap()
        {
            if (this.textSettings.IsEditable)
            {
                this.isManualFocus = true;
                this.EnableEditing(true, false);
            }
        }

        /// <summary>
        /// Pushes the remove undo action in undo redo stack.
        /// </summary>
        void IAnnotationView.PushRemoveUndoAction()
        {
            this.toolbarActions.PushUndoStack(new EditorAction() { ActionState = ActionState.Annotations, AnnotationCache = ((IAnnotationView)this).CreateAnnotationCache(AnnotationCacheAction.Remove) }, false);
        }

        /// <summary>
        /// Enables the editing.
        /// </summary>
        void IAnnotationView.EnableEditing(bool enable, bool isAdd, bool canInvalidate, bool isSaveEdit)
        {
            this.isEditingEnabled = enable;
            if (!enable && this.editor.IsVisible)
            {
                this.EnableEditing(false, isAdd);
            }

            if (canInvalidate)
            {
                this.InvalidateView();
            }
        }

        /// <summary>
        /// Method to rotate or flip the editor view when image rotate or flip
        /// </summary>
        /// <param name="rotation">The rotation angle</param>
        /// <param name="flipDirection">The flip Direction</param>
        void IAnnotationView.TransformView(double rotation, ImageFlipDirection? flipDirection)
        {
            this.relativePosition = ImageHelper.TransformRelative(this.relativePosition, rotation, flipDirection);
            this.InvalidateView();
        }

        /// <summary>
        /// To notify when any property changed in annotation Settings
        /// </summary>
        /// <param name="propertyName">The name of the property</param>
        /// <param name="value">the current value of the property</param>
        void IAnnotationView.UpdateAnnotationSettingsChange(string propertyName, object value)
        {
            this.isInternalPropertyChange = true;
            switch (propertyName)
            {
                case nameof(ImageEditorTextStyle.TextColor):
                    this.textSettings.TextStyle.TextColor = (Color)value;
                    break;
                case nameof(ImageEditorTextStyle.FontSize):
                    this.textSettings.TextStyle.FontSize = Convert.ToDouble(value);
                    break;
                case nameof(ImageEditorTextStyle.FontAttributes):
                    this.textSettings.TextStyle.FontAttributes = (FontAttributes)value;
                    break;
                case nameof(ImageEditorTextSettings.TextAlignment):
                    this.textSettings.TextAlignment = (TextAlignment)value;
                    break;
                case nameof(ImageEditorAnnotationSettings.Opacity):
                    this.textSettings.Opacity = Convert.ToDouble(value);
                    break;
            }

            this.isInternalPropertyChange = false;
            this.SetEditorSettings();
            this.InvalidateView();
        }

        /// <summary>
        /// To notify when the annotation view is selelcted
        /// </summary>
        /// <param name="isSelection"></param>
        void IAnnotationView.RaiseAnnotationSelectedEvents(bool isSelection)
        {
            this.imageEditorInfo.RaiseAnnotationSelection(this.textSettings, isSelection);
        }

        /// <summary>
        /// Method to render text view in canvas.
        /// </summary>
        /// <param name="canvas">The canvas to draw.</param>
        /// <param name="dirtyRect">The dirty rect to invalidate.</param>
        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            Rect box = new Rect(0, 0, this.editorPosition.Width, this.editorPosition.Height);
            canvas.SaveState();
            canvas.Rotate((float)this.currentRotation, (float)box.Center.X, (float)box.Center.Y);
            if (this.textSettings.Background is SolidColorBrush { Color: Color background })
            {
                canvas.FillColor = background;
                canvas.FillRectangle(box);
            }

            if (!this.editor.IsVisible)
            {
                ImageEditorTextStyle style = this.textSettings.TextStyle;
                canvas.FontColor = style.TextColor;
                canvas.Font = new Microsoft.Maui.Graphics.Font(string.IsNullOrEmpty(style.FontFamily) ? null : style.FontFamily, style.FontAttributes.HasFlag(FontAttributes.Bold) ? FontWeights.Bold : FontWeights.Normal, style.FontAttributes.HasFlag(FontAttributes.Italic) ? FontStyleType.Italic : FontStyleType.Normal);
                canvas.FontSize = (float)(style.FontSize * this.textScale);
                HorizontalAlignment alignment = this.textSettings.TextAlignment switch { TextAlignment.Start => HorizontalAlignment.Left, TextAlignment.End => HorizontalAlignment.Right, _ => HorizontalAlignment.Center };
                canvas.DrawString(this.text, 0, 0, (float)box.Width, (float)box.Height, alignment, VerticalAlignment.Center);
            }

            if (this.isEditingEnabled && !this.imageEditorInfo.IsSave)
            {
                canvas.StrokeColor = Colors.DodgerBlue;
                canvas.StrokeSize = 1;
                canvas.DrawRectangle(box);
                canvas.FillColor = Colors.White;
                canvas.FillCircle((float)box.Right, (float)box.Bottom, 5);
                canvas.DrawCircle((float)box.Right, (float)box.Bottom, 5);
            }

            canvas.RestoreState();
        }

        /// <summary>
        /// To wire and unwire the TextView events
        /// </summary>
        /// <param name="isUndo">To notify undo action performed</param>
        private void WireEvent(bool isUndo)
        {
            if (isUndo)
            {
                this.textSettings.PropertyChanged -= this.OnTextSettingsPropertyChanged;
                this.editor.TextChanged -= this.OnEditorTextChanged;
                this.editor.Focused -= this.OnEditorFocused;
                this.editor.Unfocused -= this.OnEditorUnfocused;
                this.editor.HandlerChanged -= this.OnEditorHandlerChanged;
                this.SizeChanged -= this.OnTextViewSizeChanged;
                this.Loaded -= this.OnTextViewLoaded;
                return;
            }

            this.textSettings.PropertyChanged += this.OnTextSettingsPropertyChanged;
            this.editor.TextChanged += this.OnEditorTextChanged;
            this.editor.Focused += this.OnEditorFocused;
            this.editor.Unfocused += this.OnEditorUnfocused;
            this.editor.HandlerChanged += this.OnEditorHandlerChanged;
            this.SizeChanged += this.OnTextViewSizeChanged;
            this.Loaded += this.OnTextViewLoaded;
        }

        /// <summary>
        /// To notify when any text settings property changed and reflect in text.
        /// </summary>
        /// <param name="sender">the text prperty change object</param>
        /// <param name="e">the arguments</param>
        private void OnTextSettingsPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (this.isInternalPropertyChange)
            {
                return;
            }

            if (e.PropertyName == nameof(ImageEditorAnnotationSettings.Bounds) && this.textSettings.Bounds != Rect.Zero)
            {
                this.relativePosition = ImageHelper.PixelsToRelative(this.textSettings.Bounds, this.annotationLayoutInfo.ImageSize);
            }
            else if (e.PropertyName == nameof(ImageEditorAnnotationSettings.RotationAngle))
            {
                this.currentRotation = this.textSettings.RotationAngle;
            }

            this.SetEditorSettings();
            this.InvalidateView();
        }

        /// <summary>
        /// To align the editor as a center based on margin
        /// </summary>
        /// <param name="isCenter">The rect is aligned to center</param>
        /// <param name="leftMargin">The left margin</param>
        /// <param name="topMargin">The top margin</param>
        private void AlignTextView(bool isCenter = false, double leftMargin = 0, double topMargin = 0)
        {
            Rect frame = this.annotationLayoutInfo.ImageFrame;
            if (isCenter)
            {
                leftMargin = frame.Center.X - this.editorPosition.Width / 2;
                topMargin = frame.Center.Y - this.editorPosition.Height / 2;
                this.relativePosition = ImageHelper.ToRelative(new Rect(leftMargin, topMargin, this.editorPosition.Width, this.editorPosition.Height), frame);
            }

            this.Margin = new Thickness(leftMargin, topMargin, 0, 0);
            this.WidthRequest = this.editorPosition.Width;
            this.HeightRequest = this.editorPosition.Height;
        }

        /// <summary>
        /// To enable/disable the editing mode (real-time shape view in nonediting mode and editor in Editing mode)
        /// </summary>
        /// <param name="isEnable">to enable the editing</param>
        /// <param name="isAdd">to add existing data to annotation collection</param>
        private void EnableEditing(bool isEnable, bool isAdd)
        {
            if (isEnable)
            {
                this.editingState = ((IAnnotationView)this).CreateAnnotationCache(AnnotationCacheAction.PropertyChange);
                this.editor.Text = this.text;
            }
            else if (this.editingState != null && this.editingState.Text != this.text)
            {
                this.toolbarActions.PushUndoStack(new EditorAction() { ActionState = ActionState.Annotations, AnnotationCache = this.editingState }, false);
                this.editingState = null;
            }

            this.editor.IsVisible = isEnable;
            this.RequestEditorFocus(isEnable);
            this.InvalidateView();
        }

        /// <summary>
        /// To notify when the editor size is changed
        /// </summary>
        /// <param name="sender">the size change object</param>
        /// <param name="e">the arguments</param>
        private void OnTextViewSizeChanged(object sender, System.EventArgs e)
        {
            this.InvalidateDrawable();
        }

        /// <summary>
        /// To notify when the editor is loaded
        /// </summary>
        /// <param name="sender">the on load object</param>
        /// <param name="e">the arguments</param>
        private void OnTextViewLoaded(object sender, System.EventArgs e)
        {
            this.InvalidateView();
        }

        /// <summary>
        /// To notify when the editor is handler in changed
        /// </summary>
        /// <param name="sender">the handler changed object</param>
        /// <param name="e">the arguments</param>
        private void OnEditorHandlerChanged(object sender, System.EventArgs e)
        {
            this.RequestEditorFocus(this.editor.IsVisible);
        }

        /// <summary>
        /// To notify when the edit control text changed
        /// </summary>
        /// <param name="sender">the text change object</param>
        /// <param name="e">the arguments</param>
        private void OnEditorTextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.editor.IsVisible)
            {
                this.text = e.NewTextValue ?? string.Empty;
                this.SetEditorSettingsBounds();
            }
        }

        /// <summary>
        /// To notify when the edit control focused
        /// </summary>
        /// <param name="sender">the focus object</param>
        /// <param name="e">the arguments</param>
        private void OnEditorFocused(object sender, FocusEventArgs e)
        {
            this.isManualFocus = true;
        }

        /// <summary>
        /// To notify when the edit control unfocused
        /// </summary>
        /// <param name="sender">the unfocus object</param>
        /// <param name="e">the arguments</param>
        private void OnEditorUnfocused(object sender, FocusEventArgs e)
        {
            this.isManualFocus = false;
            this.EnableEditing(false, false);
        }

        /// <summary>
        /// Sets initial pressed position and edge details
        /// </summary>
        /// <param name="touchPoint">The touch point</param>
        private void SetPressedDetails(Microsoft.Maui.Graphics.Point touchPoint)
        {
            this.editorPosition = ImageHelper.ToView(this.relativePosition, this.annotationLayoutInfo.ImageFrame);
            this.isTransformPressed = this.gesture.Press(touchPoint, this.editorPosition, this.currentRotation, this);
            this.SetTransformEdge(this.editorPosition);
        }

        /// <summary>
        /// Resets the pressed details.
        /// </summary>
        private async void ResetPressedDetails()
        {
            this.gesture.Release(this, this.toolbarActions);
            this.isTransformPressed = false;
            await Task.CompletedTask;
        }

        /// <summary>
        /// Sets the initial editor position
        /// </summary>
        /// <param name="annotationDetails">the annotation details</param>
        private void SetInitialEditorPosition(AnnotationCache annotationDetails)
        {
            if (annotationDetails != null)
            {
                this.relativePosition = annotationDetails.RelativeRect ?? Rect.Zero;
                this.textScale = annotationDetails.TextScale > 0 ? annotationDetails.TextScale : 1;
                this.currentRotation = annotationDetails.Rotation;
            }
            else if (this.textSettings.Bounds != Rect.Zero)
            {
                this.relativePosition = ImageHelper.PixelsToRelative(this.textSettings.Bounds, this.annotationLayoutInfo.ImageSize);
            }
            else
            {
                this.SetEditorSettingsBounds();
                this.AlignTextView(true);
                return;
            }

            this.InvalidateView();
        }

        /// <summary>
        /// To set the editor setting props and editor properties
        /// </summary>
        private void SetEditorSettings()
        {
            ImageEditorTextStyle style = this.textSettings.TextStyle;
            this.editor.TextColor = style.TextColor;
            this.editor.FontSize = style.FontSize * this.textScale;
            this.editor.FontAttributes = style.FontAttributes;
            this.editor.FontFamily = style.FontFamily;
            this.editor.HorizontalTextAlignment = this.textSettings.TextAlignment;
            this.Opacity = this.textSettings.Opacity;
            this.SetEditorBackground((this.textSettings.Background as SolidColorBrush)?.Color ?? Colors.Transparent);
        }

        /// <summary>
        /// To set the initial edges in the transform box
        /// </summary>
        /// <param name="editorRect">editor rect for editor position</param>
        private void SetTransformEdge(Rect editorRect)
        {
            this.transformEdge = AnnotationGesture.GetTransformHandle(editorRect, this.currentRotation);
        }

        /// <summary>
        /// To set and invalidate the editor setting bounds
        /// </summary>
        private void SetEditorSettingsBounds()
        {
            // The text's box fits the text at its size: its widest line and its lines, with a little room.
            ImageEditorTextStyle style = this.textSettings.TextStyle;
            string[] lines = (string.IsNullOrEmpty(this.text) ? " " : this.text).Split('\n');
            Microsoft.Maui.Graphics.Skia.SkiaCanvas measure = new Microsoft.Maui.Graphics.Skia.SkiaCanvas();
            float fontSize = (float)(style.FontSize * this.textScale);
            double width = lines.Max(line => measure.GetStringSize(line, Microsoft.Maui.Graphics.Font.Default, fontSize).Width) + fontSize;
            double height = lines.Length * measure.GetStringSize("Ag", Microsoft.Maui.Graphics.Font.Default, fontSize).Height + fontSize / 2;
            Rect box = ImageHelper.ToView(this.relativePosition, this.annotationLayoutInfo.ImageFrame);
            this.editorPosition = new Rect(box.X, box.Y, width, height);
            this.relativePosition = ImageHelper.ToRelative(this.editorPosition, this.annotationLayoutInfo.ImageFrame);
            this.InvalidateView();
        }

        /// <summary>
        /// To sets the editor focus when not manually focused
        /// </summary>
        /// <param name="isFocus">Specifies whether to focus the editor.</param>
        private async void RequestEditorFocus(bool isFocus)
        {
            await Task.Yield();
            if (isFocus && !this.isManualFocus)
            {
                this.editor.Focus();
            }
            else if (!isFocus && this.editor.IsFocused)
            {
                this.editor.Unfocus();
            }
        }

        /// <summary>
        /// To invalidate editor view
        /// </summary>
        private void InvalidateView()
        {
            this.editorPosition = ImageHelper.ToView(this.relativePosition, this.annotationLayoutInfo.ImageFrame);
            this.SetTransformEdge(this.editorPosition);
            this.AlignTextView(false, this.editorPosition.X, this.editorPosition.Y);
            this.InvalidateDrawable();
        }

        /// <summary>
        /// To Set editor color
        /// </summary>
        /// <param name="color">The editor color</param>
        private void SetEditorBackground(Microsoft.Maui.Graphics.Color color)
        {
            this.editor.BackgroundColor = color;
        }
    }
}

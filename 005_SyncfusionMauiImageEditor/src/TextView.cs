using System;
using System.ComponentModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Platform;
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Class TextView.
    /// </summary>
    internal class TextView : SfContentView, IAnnotationView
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
        /// On double tap on view.
        /// </summary>
        void IAnnotationView.OnDoubleTap()
        {
        }

        /// <summary>
        /// Pushes the remove undo action in undo redo stack.
        /// </summary>
        void IAnnotationView.PushRemoveUndoAction()
        {
        }

        /// <summary>
        /// Enables the editing.
        /// </summary>
        void IAnnotationView.EnableEditing(bool enable, bool isAdd, bool canInvalidate, bool isSaveEdit)
        {
        }

        /// <summary>
        /// Method to rotate or flip the editor view when image rotate or flip
        /// </summary>
        /// <param name="rotation">The rotation angle</param>
        /// <param name="flipDirection">The flip Direction</param>
        void IAnnotationView.TransformView(double rotation, ImageFlipDirection? flipDirection)
        {
        }

        /// <summary>
        /// To notify when any property changed in annotation Settings
        /// </summary>
        /// <param name="propertyName">The name of the property</param>
        /// <param name="value">the current value of the property</param>
        void IAnnotationView.UpdateAnnotationSettingsChange(string propertyName, object value)
        {
        }

        /// <summary>
        /// To notify when the annotation view is selelcted
        /// </summary>
        /// <param name="isSelection"></param>
        void IAnnotationView.RaiseAnnotationSelectedEvents(bool isSelection)
        {
        }

        /// <summary>
        /// Method to render text view in canvas.
        /// </summary>
        /// <param name="canvas">The canvas to draw.</param>
        /// <param name="dirtyRect">The dirty rect to invalidate.</param>
        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
        }

        /// <summary>
        /// To wire and unwire the TextView events
        /// </summary>
        /// <param name="isUndo">To notify undo action performed</param>
        private void WireEvent(bool isUndo)
        {
        }

        /// <summary>
        /// To notify when any text settings property changed and reflect in text.
        /// </summary>
        /// <param name="sender">the text prperty change object</param>
        /// <param name="e">the arguments</param>
        private void OnTextSettingsPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// To align the editor as a center based on margin
        /// </summary>
        /// <param name="isCenter">The rect is aligned to center</param>
        /// <param name="leftMargin">The left margin</param>
        /// <param name="topMargin">The top margin</param>
        private void AlignTextView(bool isCenter = false, double leftMargin = 0, double topMargin = 0)
        {
        }

        /// <summary>
        /// To enable/disable the editing mode (real-time shape view in nonediting mode and editor in Editing mode)
        /// </summary>
        /// <param name="isEnable">to enable the editing</param>
        /// <param name="isAdd">to add existing data to annotation collection</param>
        private void EnableEditing(bool isEnable, bool isAdd)
        {
        }

        /// <summary>
        /// To notify when the editor size is changed
        /// </summary>
        /// <param name="sender">the size change object</param>
        /// <param name="e">the arguments</param>
        private void OnTextViewSizeChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// To notify when the editor is loaded
        /// </summary>
        /// <param name="sender">the on load object</param>
        /// <param name="e">the arguments</param>
        private void OnTextViewLoaded(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// To notify when the editor is handler in changed
        /// </summary>
        /// <param name="sender">the handler changed object</param>
        /// <param name="e">the arguments</param>
        private void OnEditorHandlerChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// To notify when the edit control text changed
        /// </summary>
        /// <param name="sender">the text change object</param>
        /// <param name="e">the arguments</param>
        private void OnEditorTextChanged(object sender, TextChangedEventArgs e)
        {
        }

        /// <summary>
        /// To notify when the edit control focused
        /// </summary>
        /// <param name="sender">the focus object</param>
        /// <param name="e">the arguments</param>
        private void OnEditorFocused(object sender, FocusEventArgs e)
        {
        }

        /// <summary>
        /// To notify when the edit control unfocused
        /// </summary>
        /// <param name="sender">the unfocus object</param>
        /// <param name="e">the arguments</param>
        private void OnEditorUnfocused(object sender, FocusEventArgs e)
        {
        }

        /// <summary>
        /// Sets initial pressed position and edge details
        /// </summary>
        /// <param name="touchPoint">The touch point</param>
        private void SetPressedDetails(Microsoft.Maui.Graphics.Point touchPoint)
        {
        }

        /// <summary>
        /// Resets the pressed details.
        /// </summary>
        private async void ResetPressedDetails()
        {
        }

        /// <summary>
        /// Sets the initial editor position
        /// </summary>
        /// <param name="annotationDetails">the annotation details</param>
        private void SetInitialEditorPosition(AnnotationCache annotationDetails)
        {
        }

        /// <summary>
        /// To set the editor setting props and editor properties
        /// </summary>
        private void SetEditorSettings()
        {
        }

        /// <summary>
        /// To set the initial edges in the transform box
        /// </summary>
        /// <param name="editorRect">editor rect for editor position</param>
        private void SetTransformEdge(Rect editorRect)
        {
        }

        /// <summary>
        /// To set and invalidate the editor setting bounds
        /// </summary>
        private void SetEditorSettingsBounds()
        {
        }

        /// <summary>
        /// To sets the editor focus when not manually focused
        /// </summary>
        /// <param name="isFocus">Specifies whether to focus the editor.</param>
        private async void RequestEditorFocus(bool isFocus)
        {
        }

        /// <summary>
        /// To invalidate editor view
        /// </summary>
        private void InvalidateView()
        {
        }

        /// <summary>
        /// To Set editor color
        /// </summary>
        /// <param name="color">The editor color</param>
        private void SetEditorBackground(Microsoft.Maui.Graphics.Color color)
        {
        }
    }
}

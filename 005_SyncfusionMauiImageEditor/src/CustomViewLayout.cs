using System;
using System.ComponentModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Class CustomViewLayout.
    /// </summary>
    internal class CustomViewLayout : SfView, IAnnotationView
    {
        private Microsoft.Maui.Controls.View customView;

        private ImageEditorAnnotationSettings annotationSettings;
        private IImageEditor imageEditorInfo;
        private IToolbarActions toolbarActions;
        private bool isTransformPressed;
        /// <summary>
        /// Rect is a value type, so until it is assigned this holds the empty rect at the origin
        /// (0, 0, 0, 0), not null. Code reading it cannot test for null to learn whether it was
        /// ever set.
        /// </summary>
        private Microsoft.Maui.Graphics.Rect transformEdge;
        /// <summary>
        /// Starts at 0, so a view that has never been transformed reads as having zero rotation.
        /// </summary>
        private double currentRotation;
        /// <summary>
        /// Must be non-null whenever AnnotationId is read, because that getter calls ToString on it
        /// and a null here throws NullReferenceException. Callers only ever see the string form of
        /// this id, never the object itself.
        /// </summary>
        private object customViewID;

        private AnnotationCache annotationCache;

        /// <summary>
        /// The custom view position
        /// </summary>
        private Microsoft.Maui.Graphics.Rect customViewPosition;

        /// <summary>
        /// Specifies whether editing is enabled
        /// </summary>
        private bool isEditingEnabled;

        /// <summary>
        /// The annotation layout
        /// </summary>
        private IAnnotationLayout annotationLayout;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomViewLayout"/> class.
        /// </summary>
        /// <param name="annotationLayoutInfo">The annotation layout</param>
        /// <param name="customView">The custom view to render and edit.</param>
        /// <param name="imageEditorInfo">Specifies editor details.</param>
        /// <param name="annotationSettings">Specifies editor shape settings.</param>
        /// <param name="toolbarActions">Specifies editor toolbar actions.</param>
        /// <param name="annotationDetails">The annotation details.</param>
        public CustomViewLayout(IAnnotationLayout annotationLayoutInfo, Microsoft.Maui.Controls.View customView, IImageEditor imageEditorInfo, ImageEditorAnnotationSettings annotationSettings, IToolbarActions toolbarActions, AnnotationCache annotationDetails = null)
        {
        }

        /// <summary>
        /// Gets the type of the shape.
        /// </summary>
        /// <value>The type of the shape.</value>
        AnnotationShape IAnnotationView.AnnotationShape => AnnotationShape.CustomView;

        /// <summary>
        /// Gets the view of the app that this annotation holds.
        /// </summary>
        internal Microsoft.Maui.Controls.View CustomView => this.customView;

        /// <summary>
        /// Gets the shape identifier.
        /// </summary>
        /// <value>The shape identifier.</value>
        object IAnnotationView.AnnotationId => this.customViewID.ToString();

        /// <summary>
        /// Enables the editing.
        /// </summary>
        void IAnnotationView.EnableEditing(bool isEnable, bool isAdd, bool canInvalidate, bool isSaveEdit)
        {
        }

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
        /// Raises the annotation selected events.
        /// </summary>
        /// <param name="isSelection">if set to <c>true</c> [is selection].</param>
        void IAnnotationView.RaiseAnnotationSelectedEvents(bool isSelection)
        {
        }

        /// <summary>
        /// Transforms the specified rotation.
        /// </summary>
        /// <param name="rotation">The rotation.</param>
        /// <param name="flipDirection">The flip direction.</param>
        void IAnnotationView.TransformView(double rotation, ImageFlipDirection? flipDirection)
        {
        }

        /// <summary>
        /// Updates the annotation settings change.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        void IAnnotationView.UpdateAnnotationSettingsChange(string propertyName, object value)
        {
        }

        /// <summary>
        /// Method to render annotations in canvas.
        /// </summary>
        /// <param name="canvas">The canvas to draw.</param>
        /// <param name="dirtyRect">The dirty rect to invalidate.</param>
        protected override void OnDraw(ICanvas canvas, Microsoft.Maui.Graphics.RectF dirtyRect)
        {
        }

        /// <summary>
        /// Invalidates the view
        /// </summary>
        private void InvalidateView()
        {
        }

        /// <summary>
        /// Sets the initial edges in Transform box
        /// </summary>
        /// <param name="customViewRect">The Custom View rect to set in transform edges</param>
        private void SetTransformEdges(Microsoft.Maui.Graphics.Rect customViewRect)
        {
        }

        /// <summary>
        /// On Custom View Size Property changed
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">The event args</param>
        private void OnCustomViewSizeChanged(object sender, System.EventArgs e)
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
        /// Enables the editing for rendering real time shape.
        /// </summary>
        /// <param name="isEnable">if set to <c>true</c> [is enable].</param>
        private void EnableEditing(bool isEnable, bool isAdd)
        {
        }

        /// <summary>
        /// Aligns the custom view.
        /// </summary>
        /// <param name="isCenter">if set to <c>true</c> [is center].</param>
        /// <param name="leftMargin">The left margin.</param>
        /// <param name="topMargin">The top margin.</param>
        private void AlignCustomView(bool isCenter = false, double leftMargin = 0, double topMargin = 0)
        {
        }

        /// <summary>
        /// Resets the pressed details.
        /// </summary>
        private void ResetPressedDetails()
        {
        }

        /// <summary>
        /// Sets the custom view initial position.
        /// </summary>
        /// <param name="annotationDetails">The annotation details</param>
        private void SetCustomViewInitialPosition(AnnotationCache annotationDetails)
        {
        }

        /// <summary>
        /// Sets the editor settings bounds.
        /// </summary>
        private void SetEditorSettingsBounds()
        {
        }

        /// <summary>
        /// Sets the custom view settings.
        /// </summary>
        private void SetCustomViewSettings()
        {
        }

        /// <summary>
        /// Wires the events.
        /// </summary>
        private void WireEvents()
        {
        }

        /// <summary>
        /// Called when [shape settings property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnAnnotationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }
}

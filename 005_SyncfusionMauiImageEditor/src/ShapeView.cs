using System;
using System.ComponentModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Platform;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using System.Collections.Generic;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Class ShapeView.
    /// </summary>
    internal class ShapeView : SfDrawableView, IAnnotationView, IDisposable
    {
        private IImageEditor imageEditor;
        /// <summary>
        /// Rect is a value type, so before it is assigned this is the zero rect at the origin
        /// rather than null. A width or height of 0 is the only sign that nothing has been set.
        /// </summary>
        private Rect drawRect;
        /// <summary>
        /// Also a value type that starts as (0, 0, 0, 0). It is declared separately from drawRect,
        /// so the two can differ and neither is derived from the other by the declarations alone.
        /// </summary>
        private Rect relativeRect;
        private bool isPressed;
        /// <summary>
        /// A reference field, so it is null until a list is created. Indexing or enumerating it
        /// before then throws.
        /// </summary>
        private List<Rect> shapeEdges;
        private int selectedEdge;
        /// <summary>
        /// PathF is a reference type, so this is null until a path is assigned.
        /// </summary>
        private PathF penPath;
        private IToolbarActions toolbarActions;
        private AnnotationCache annotationCacheDetails;
        private int lineStartIndex;
        private bool isEditingEnabled;
        private AnnotationShape shapeType;
        private ImageEditorShapeSettings shapeSettings;
        /// <summary>
        /// Null until a list is created, which is distinct from an empty list. Code that enumerates
        /// it must tell the two cases apart.
        /// </summary>
        private List<PathF> penPathList;
        /// <summary>
        /// Must be non-null whenever AnnotationId is read, because that getter calls ToString on it
        /// and a null here throws NullReferenceException. Only the string form of the id leaves
        /// this class.
        /// </summary>
        private object shapeId;
        private IAnnotationLayout annotationLayoutInfo;
        /// <summary>
        /// PointCollection is a reference type, so this is null until assigned, not an empty
        /// collection.
        /// </summary>
        private PointCollection polyShapePoints;
        private bool isEnded;
        private bool isInternalPropertyChange;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeView"/> class.
        /// </summary>
        /// <param name="annotationLayout">Specifies the annotation layout details</param>
        /// <param name="shapeType">The type of shape.</param>
        /// <param name="shapeSettings">The shape settings.</param>
        /// <param name="imageEditor">The editor details.</param>
        /// <param name="toolbarActions">Specifies editor toolbar actions.</param>
        /// <param name="annotationDetails">Specifies the shape annotation details.</param>
        internal ShapeView(IAnnotationLayout annotationLayout, AnnotationShape shapeType, ImageEditorShapeSettings shapeSettings, IImageEditor imageEditor, IToolbarActions toolbarActions, AnnotationCache annotationDetails = null)
        {
        }

        /// <summary>
        /// Gets the type of the shape.
        /// </summary>
        /// <value>The type of the shape.</value>
        AnnotationShape IAnnotationView.AnnotationShape => shapeType;

        /// <summary>
        /// Gets the shape identifier.
        /// </summary>
        /// <value>The shape identifier.</value>
        object IAnnotationView.AnnotationId => this.shapeId.ToString();

        /// <summary>
        /// Updates the annotation settings change.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="value">The value.</param>
        void IAnnotationView.UpdateAnnotationSettingsChange(string propertyName, object value)
        {
        }

        /// <inheritdoc/>
        void IDisposable.Dispose()
        {
        }

        /// <summary>
        /// On double tap on view.
        /// </summary>
        void IAnnotationView.OnDoubleTap()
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
        /// Pushes the remove undo action in undo redo stack.
        /// </summary>
        void IAnnotationView.PushRemoveUndoAction()
        {
        }

        /// <summary>
        /// Transforms the specified rotation.
        /// </summary>
        /// <param name="rotation">The rotation.</param>
        /// <param name="flipDirection">The flip direction of the image.</param>
        void IAnnotationView.TransformView(double rotation, ImageFlipDirection? flipDirection)
        {
        }

        /// <summary>
        /// Enables the editing.
        /// </summary>
        /// <param name="isEnable">if set to <c>true</c>.</param>
        void IAnnotationView.EnableEditing(bool isEnable, bool isAdd, bool canInvalidate, bool isSaveEdit)
        {
        }

        /// <summary>
        /// Method to render shapes in canvas.
        /// </summary>
        /// <param name="canvas">The canvas to draw.</param>
        /// <param name="dirtyRect">The dirty rect to invalidate.</param>
        protected override void OnDraw(ICanvas canvas, Microsoft.Maui.Graphics.RectF dirtyRect)
        {
        }

        /// <summary>
        /// Calculates the shape rect when touch moved
        /// </summary>
        /// <param name="touchPoint">Touch point for each Move action</param>
        /// <param name="drawShape">The Shape rect which need to calculate Draw Rect</param>
        private void CalculateDrawRect(Point touchPoint, Rect drawShape)
        {
        }

        /// <summary>
        /// Sets the shape view initial position
        /// </summary>
        /// <param name="dirtyRect"></param>
        private void SetInitialShapeRect(Microsoft.Maui.Graphics.RectF dirtyRect)
        {
        }

        /// <summary>
        /// Sets the shape rect relative to image frame.
        /// </summary>
        /// <param name="dirtyRect">The dirty rect</param>
        private void SetRelativeRect(Microsoft.Maui.Graphics.RectF dirtyRect)
        {
        }

        /// <summary>
        /// Draws the drag handles.
        /// </summary>
        /// <param name="canvas">The canvas to draw handles</param>
        /// <param name="shapeRect">The shape rect to draw handle</param>
        private void DrawDragHandles(ICanvas canvas, Rect shapeRect)
        {
        }

        /// <summary>
        /// Raises when the shape view size changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event</param>
        private void OnShapeViewSizeChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Updates on transform pan.
        /// </summary>
        /// <param name="isSizeChanged">To pass the sizecheanged to update scale.</param>
        /// <param name="rotation">The rotation</param>
        /// <param name="flipDirection">The flipDirection</param>
        private void TransformPathPoints(bool isSizeChanged, double rotation = 0, ImageFlipDirection? flipDirection = null)
        {
        }

        /// <summary>
        /// Method to update shape rect.
        /// </summary>
        private void SetDrawRectFromRelativeRect()
        {
        }

        /// <summary>
        /// Draws the shapes.
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        /// <param name="shapeRect">The shape rect to draw shape</param>
        private void DrawShapes(ICanvas canvas, Rect shapeRect)
        {
        }

        /// <summary>
        /// Draws the rectangle shape
        /// </summary>
        /// <param name="canvas">The canvas to draw the rectangle</param>
        /// <param name="shapeRect">The shape rect to draw rectangle</param>
        private void DrawRectangleShape(ICanvas canvas, Rect shapeRect)
        {
        }

        /// <summary>
        /// Draws the circle shape
        /// </summary>
        /// <param name="canvas">The canvas to draw circle</param>
        /// <param name="shapeRect">The shape rect to draw circle</param>
        private void DrawCircleShape(ICanvas canvas, Rect shapeRect)
        {
        }

        /// <summary>
        /// Draws the pen path.
        /// </summary>
        /// <param name="canvas">The canvas to draw line</param>
        private void DrawPenPath(ICanvas canvas)
        {
        }

        /// <summary>
        /// Draws the line shape
        /// </summary>
        /// <param name="canvas">The canvas to draw the line</param>
        /// <param name="shapeRect">The shape rect to draw line</param>
        private void DrawLineShapes(ICanvas canvas, Rect shapeRect)
        {
        }

        /// <summary>
        /// Applies the shape settings.
        /// </summary>
        /// <param name="canvas">The canvas to apply shape settings.</param>
        private void ApplyShapeSettings(ICanvas canvas)
        {
        }

        /// <summary>
        /// Updates the settings.
        /// </summary>
        /// <param name="touchPoint">The touch point.</param>
        private void UpdatePenPath(Point touchPoint)
        {
        }

        /// <summary>
        /// Updates the annotation details.
        /// </summary>
        /// <param name="annotationDetails">The annotation details.</param>
        private void UpdateAnnotationDetails(AnnotationCache annotationDetails)
        {
        }

        /// <summary>
        /// Calculates the shape rect.
        /// </summary>
        /// <param name="shapeRect">The shape rect.</param>
        /// <param name="strokeThickess">The stroke thickess.</param>
        private void CalculateShapeRect(out Rect shapeRect, float strokeThickess)
        {
            // An out parameter must be assigned on every return path, so this gives callers the
            // default Rect: X, Y, Width and Height all 0. The strokeThickess argument has no
            // effect on this value.
            shapeRect = default;
        }

        /// <summary>
        /// Enables the editing for rendering real time shape.
        /// </summary>
        /// <param name="isEnable">if set to <c>true</c> [is enable].</param>
        /// <param name="isAdd">Specifies whether it is a new shape.</param>
        /// <param name="isSaveEdit">save the edit if shape change as new</param>
        private void EnableEditing(bool isEnable, bool isAdd, bool isSaveEdit = false)
        {
        }

        /// <summary>
        /// Draws the poly shape.
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        private void DrawPolyShape(ICanvas canvas)
        {
        }

        /// <summary>
        /// Called when [touch movepoly shape].
        /// </summary>
        /// <param name="touchPoint">The touch point.</param>
        private void UpdatePolyShapePoints(Point touchPoint)
        {
        }

        /// <summary>
        /// Update the poly points shape hover point.
        /// </summary>
        /// <param name="touchPoint">TOuch point of the point.</param>
        private void SetPolyShapeHoverPoint(Point touchPoint)
        {
        }

        /// <summary>
        /// Draws the drag handles for polygon points.
        /// </summary>
        /// <param name="canvas">The canvas to draw handles</param>
        private void DrawPolyShapeHandles(ICanvas canvas)
        {
        }

        /// <summary>
        /// Raised when shape touch move
        /// </summary>
        /// <param name="e">The PointerEventArgs</param>
        private void HandlePolyShapeDrag(Syncfusion.Maui.Core.Internals.PointerEventArgs e)
        {
        }

        /// <summary>
        /// When the touchpoint is moved over the view or through the mouse drag.
        /// </summary>
        /// <param name="e">The PointerEventArgs.</param>
        /// <param name="isPolyShape">If the shape is polygon.</param>
        private void HandleTouchMove(Syncfusion.Maui.Core.Internals.PointerEventArgs e, bool isPolyShape)
        {
        }

        /// <summary>
        /// Handles the PropertyChanged event of the shapeSettings control.
        /// </summary>
        private void WirePropertyChange()
        {
        }

        /// <summary>
        /// Called when [shape settings property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnShapeSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }
}

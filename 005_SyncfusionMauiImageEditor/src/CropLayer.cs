using System.Collections.Generic;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Class CropLayer.
    /// </summary>
    internal class CropLayer : SfDrawableView, ITouchListener
    {
        private bool isPressed;
        /// <summary>
        /// Null until a list is created. Any index taken from cropEdgeIndex is only usable once the
        /// list exists and is long enough.
        /// </summary>
        private List<Rect> cropEdges;
        /// <summary>
        /// An int field starts at 0, which is also the first valid list index. A default of 0
        /// therefore cannot, by itself, mean that no edge is selected.
        /// </summary>
        private int cropEdgeIndex;
        /// <summary>
        /// A value type, so before it is assigned this is the zero rect at the origin. Any crop
        /// computed against it then has no area to work within.
        /// </summary>
        private Rect imageFrame;
        /// <summary>
        /// Starts as (0, 0, 0, 0) rather than null, so an unset crop and a crop of zero size at the
        /// origin look the same.
        /// </summary>
        private Rect cropRectangle;
        private IImageEditor imageEditorInfo;
        /// <summary>
        /// An enum field starts as whichever ImageCropType member has the underlying value 0, until
        /// it is assigned.
        /// </summary>
        private ImageCropType cropType;

        /// <summary>
        /// Initializes a new instance of the <see cref="CropLayer"/> class.
        /// </summary>
        /// <param name="imageEditor">Specifies editor information</param>
        /// <param name="cropType">The crop type.</param>
        /// <param name="imageFrame">The image frame to draw the crop.</param>
        /// <param name="ratio">Specifies crop ratio</param>
        /// <param name="cropRect">Specifies crop rect</param>
        public CropLayer(IImageEditor imageEditor, ImageCropType cropType, Rect imageFrame, Point? ratio, Rect? cropRect)
        {
        }

        /// <summary>
        /// Sets the crop type.
        /// </summary>
        /// <value>The crop type.</value>
        internal ImageCropType CropType
        {
            // Write-only: there is no getter, so the crop type cannot be read back through this
            // property.
            set
            {
            }
        }

        /// <summary>
        /// Performs an action when touched
        /// </summary>
        /// <param name="e">Touch information</param>
        void ITouchListener.OnTouch(PointerEventArgs e)
        {
        }

        /// <summary>
        /// Updates the size changes of the image editor.
        /// </summary>
        /// <param name="newImageFrame">The new image rect.</param>
        internal void UpdateSize(Rect newImageFrame)
        {
        }

        /// <summary>
        /// Method to render crop in canvas.
        /// </summary>
        /// <param name="canvas">The canvas to draw.</param>
        /// <param name="dirtyRect">The dirty rect to invalidate.</param>
        protected override void OnDraw(ICanvas canvas, Microsoft.Maui.Graphics.RectF dirtyRect)
        {
        }

        /// <summary>
        /// Draws the outside highlight.
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        private void DrawOutsideHighlight(ICanvas canvas)
        {
        }

        /// <summary>
        /// Draws the crop rectangle.
        /// </summary>
        /// <param name="canvas">The canvas.</param>
        private void DrawCropRectangle(ICanvas canvas)
        {
        }

        /// <summary>
        /// Draws the crop corner handles.
        /// </summary>
        /// <param name="canvas">The canvas to draw.</param>
        /// <param name="cornerRadius">The crop rect corner radius.</param>
        /// <param name="edgeRectWidth">Malanpulations rect width.</param>
        private void DrawCropCornerHandles(ICanvas canvas, float cornerRadius, double edgeRectWidth)
        {
        }

        /// <summary>
        /// Draws the crop center handles.
        /// </summary>
        /// <param name="canvas">The canvas to draw.</param>
        /// <param name="cornerRadius">The crop rect corner radius.</param>
        /// <param name="edgeRectWidth">Malanpulations rect width.</param>
        private void DrawCropCenterHandles(ICanvas canvas, float cornerRadius, double edgeRectWidth)
        {
        }

        /// <summary>
        /// Draws the guidelines.
        /// </summary>
        /// <param name="canvas">The canvas</param>
        private void DrawGuidelines(ICanvas canvas)
        {
        }

        /// <summary>
        /// Calculates the free handle crop rect.
        /// </summary>
        /// <param name="touchPoint">The touch point.</param>
        private void CalculateFreeHandleCropRect(Point touchPoint)
        {
        }

        /// <summary>
        /// Calculates the crop rect.
        /// </summary>
        /// <param name="touchPoint">The touch point.</param>
        private void CalculateCropRect(Point touchPoint)
        {
        }

        /// <summary>
        /// Sets the crop ratio.
        /// </summary>
        private void SetCropRatio(Point? ratio, Rect? rect)
        {
        }

        /// <summary>
        /// Sets the crop rectangle.
        /// </summary>
        /// <param name="cropRect">The crop rect for custom view.</param>
        private void SetCropRectangle(Rect? cropRect)
        {
        }

        /// <summary>
        /// Updates the index of the selected.
        /// </summary>
        private void UpdateSelectedIndex()
        {
        }
    }
}

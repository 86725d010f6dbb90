#pragma warning disable IDE1006

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// General helper class to use for rendering image editor.
    /// </summary>
    internal static partial class ImageHelper
    {
        /// <summary>
        /// Raises the ImageSaved event in the specified image editor info based on the provided file path.
        /// </summary>
        /// <param name="filePath">The file path of the image that has been saved.</param>
        /// <param name="imageEditorInfo">The image editor where the event should be raised.</param>
        internal static void RaiseImageSavedEvent(string filePath, IImageEditor imageEditorInfo) =>
            imageEditorInfo.RaiseImageSaved(new ImageSavedEventArgs() { Location = filePath, SfImageEditor = imageEditorInfo as SfImageEditor });

        /// <summary>
        /// Method to flip the line index.
        /// </summary>
        /// <param name="lineStartIndex">Line Start Index.</param>
        /// <param name="flipDirection">Flip Direction.</param>
        internal static void FlipLineIndex(ref int lineStartIndex, ImageFlipDirection? flipDirection = null)
        {
            // The corner a line starts at: 0 top left, 1 top right, 2 bottom right, 3 bottom left.
            // No direction is a quarter turn clockwise.
            lineStartIndex = flipDirection switch
            {
                ImageFlipDirection.Horizontal => new[] { 1, 0, 3, 2 }[lineStartIndex],
                ImageFlipDirection.Vertical => new[] { 3, 2, 1, 0 }[lineStartIndex],
                ImageFlipDirection.Both => (lineStartIndex + 2) % 4,
                _ => (lineStartIndex + 1) % 4,
            };
        }

        /// <summary>
        /// Method to update the selected index
        /// </summary>
        /// <param name="lineStartIndex">line start index.</param>
        /// <param name="selectedEdge">Selected edge.</param>
        /// <param name="drawRect">Parameter to draw Rect.</param>
        /// <param name="isLineShape">Parameter for line shape.</param>
        internal static void UpdateSelectedIndex(ref int lineStartIndex, ref int selectedEdge, ref Microsoft.Maui.Graphics.Rect drawRect, bool isLineShape)
        {
            // A corner dragged past the opposite side turns the rectangle over: the rectangle is
            // made upright again, and the dragged corner and the line's start become the mirrored ones.
            int[] horizontal = { 1, 0, 3, 2 }, vertical = { 3, 2, 1, 0 };
            if (drawRect.Width < 0)
            {
                drawRect = new Microsoft.Maui.Graphics.Rect(drawRect.X + drawRect.Width, drawRect.Y, -drawRect.Width, drawRect.Height);
                selectedEdge = selectedEdge is >= 0 and < 4 ? horizontal[selectedEdge] : selectedEdge;
                lineStartIndex = isLineShape ? horizontal[lineStartIndex] : lineStartIndex;
            }

            if (drawRect.Height < 0)
            {
                drawRect = new Microsoft.Maui.Graphics.Rect(drawRect.X, drawRect.Y + drawRect.Height, drawRect.Width, -drawRect.Height);
                selectedEdge = selectedEdge is >= 0 and < 4 ? vertical[selectedEdge] : selectedEdge;
                lineStartIndex = isLineShape ? vertical[lineStartIndex] : lineStartIndex;
            }
        }

        /// <summary>
        /// Method to Transform poly shape.
        /// </summary>
        /// <param name="isSizeChanged">Flag to identify whether size is changed.</param>
        /// <param name="pathDrawPoints">Path draw points.</param>
        /// <param name="width">Width of the view when transform cached points.</param>
        /// <param name="height">Height of the view when transform cached points.</param>
        /// <param name="screenSize">The current screen density.</param>
        /// <param name="rotation">The rotation angle.</param>
        /// <param name="flipDirection">Flip direction.</param>
        internal static void TransformPolyShapePoints(
        bool isSizeChanged,
        ref Microsoft.Maui.Controls.PointCollection pathDrawPoints,
        double width,
        double height,
        Microsoft.Maui.Graphics.Size? screenSize,
        double rotation = 0,
        ImageFlipDirection? flipDirection = null)
        {
            // Points in a width x height box: scaled to the new size, then turned clockwise by
            // quarters about the box, then mirrored in it.
            double scaleX = isSizeChanged && screenSize is Microsoft.Maui.Graphics.Size newSize ? newSize.Width / width : 1;
            double scaleY = isSizeChanged && screenSize is Microsoft.Maui.Graphics.Size size ? size.Height / height : 1;
            double boxWidth = width * scaleX, boxHeight = height * scaleY;
            Microsoft.Maui.Controls.PointCollection points = new Microsoft.Maui.Controls.PointCollection();
            foreach (Microsoft.Maui.Graphics.Point point in pathDrawPoints)
            {
                double x = point.X * scaleX, y = point.Y * scaleY, w = boxWidth, h = boxHeight;
                for (int turn = 0; turn < ((int)Math.Round(rotation / 90) % 4 + 4) % 4; turn++)
                {
                    (x, y, w, h) = (h - y, x, h, w);
                }

                x = flipDirection is ImageFlipDirection.Horizontal or ImageFlipDirection.Both ? w - x : x;
                y = flipDirection is ImageFlipDirection.Vertical or ImageFlipDirection.Both ? h - y : y;
                points.Add(new Microsoft.Maui.Graphics.Point(x, y));
            }

            pathDrawPoints = points;
        }
    }
}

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
        internal static void FlipLineIndex(ref int lineStartIndex, ImageFlipDirection? flipDirection = null) => _ = (lineStartIndex, flipDirection);

        /// <summary>
        /// Method to update the selected index
        /// </summary>
        /// <param name="lineStartIndex">line start index.</param>
        /// <param name="selectedEdge">Selected edge.</param>
        /// <param name="drawRect">Parameter to draw Rect.</param>
        /// <param name="isLineShape">Parameter for line shape.</param>
        internal static void UpdateSelectedIndex(ref int lineStartIndex, ref int selectedEdge, ref Microsoft.Maui.Graphics.Rect drawRect, bool isLineShape) => _ = (lineStartIndex, selectedEdge, drawRect, isLineShape);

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
        ImageFlipDirection? flipDirection = null) => _ = (isSizeChanged, pathDrawPoints, width, height, screenSize, rotation, flipDirection);
    }
}

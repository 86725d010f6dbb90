namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Represents the interface class for annotation layout.
    /// </summary>
    internal interface IAnnotationLayout
    {
        /// <summary>
        /// Resets the path selection.
        /// </summary>
        void ResetPathSelection();

        /// <summary>
        /// Gets the current z-index of child.
        /// </summary>
        /// <param name="child">child view.</param>
        /// <returns>current z-index.</returns>
        int GetCurrentZIndex(View child);

        /// <summary>
        /// Gets where the image lies in the layout.
        /// </summary>
        Rect ImageFrame { get; }

        /// <summary>
        /// Gets the size of the image in pixels.
        /// </summary>
        Size ImageSize { get; }
    }
}

#pragma warning disable IDE1006
#pragma warning disable IDE0251

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Class Help to cache the ImageEditor action.
    /// </summary>
    internal partial class EditorAction
    {
        private double rotation;

        private double rotationX;

        private double rotationY;

        private ToolbarAction? action;

        private AnnotationCache? annotationCache;

        /// <summary>
        /// UIKit type, so this cache exists only in the iOS build. It starts as null, so a reader
        /// must handle a step that has no cached image.
        /// </summary>
        private UIKit.UIImage? cachedImage;

        /// <summary>
        /// Null by default, which is not the same as an empty list. Check for null before
        /// iterating.
        /// </summary>
        private List<AnnotationCache>? annotations;

        /// <summary>
        /// Sets the Rotation value.
        /// </summary>
        internal double Rotation { get => rotation; set => rotation = value; }

        /// <summary>
        /// Sets the RotationX value.
        /// </summary>
        internal double RotationX { get => rotationX; set => rotationX = value; }

        /// <summary>
        /// Sets the RotationY value.
        /// </summary>
        internal double RotationY { get => rotationY; set => rotationY = value; }

        /// <summary>
        /// Sets the Action value.
        /// </summary>
        internal ToolbarAction? Action { get => action; set => action = value; }

        /// <summary>
        /// Sets the AnnotationCache.
        /// </summary>
        internal AnnotationCache AnnotationCache { get => annotationCache; set => annotationCache = value; }

        /// <summary>
        /// Sets the CachedImage.
        /// </summary>
        internal UIKit.UIImage CachedImage { get => cachedImage; set => cachedImage = value; }

        /// <summary>
        /// Sets the Annotations.
        /// </summary>
        internal List<AnnotationCache> Annotations { get => annotations; set => annotations = value; }
    }
}

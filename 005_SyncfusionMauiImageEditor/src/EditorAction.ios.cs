#pragma warning disable IDE1006
#pragma warning disable IDE0251

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Class Help to cache the ImageEditor action.
    /// </summary>
    internal class EditorAction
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
        internal double Rotation { set => _ = rotation; }

        /// <summary>
        /// Sets the RotationX value.
        /// </summary>
        internal double RotationX { set => _ = rotationX; }

        /// <summary>
        /// Sets the RotationY value.
        /// </summary>
        internal double RotationY { set => _ = rotationY; }

        /// <summary>
        /// Sets the Action value.
        /// </summary>
        internal ToolbarAction? Action { set => _ = action; }

        /// <summary>
        /// Sets the AnnotationCache.
        /// </summary>
        internal AnnotationCache AnnotationCache { set => _ = annotationCache; }

        /// <summary>
        /// Sets the CachedImage.
        /// </summary>
        internal UIKit.UIImage CachedImage { set => _ = cachedImage; }

        /// <summary>
        /// Sets the Annotations.
        /// </summary>
        internal List<AnnotationCache> Annotations { set => _ = annotations; }
    }
}

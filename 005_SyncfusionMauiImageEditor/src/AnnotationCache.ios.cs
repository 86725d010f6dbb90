#pragma warning disable IDE1006

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Defines the cache for the annotations.
    /// </summary>
    internal class AnnotationCache
    {
        /// <summary>
        /// Nullable, so null means no position was recorded, as distinct from an empty rectangle at
        /// the origin.
        /// </summary>
        private Rect? relativeRect;

        private ImageEditorAnnotationSettings? annotationSettings;

        private AnnotationShape shapeType;

        /// <summary>
        /// Typed as object, so any identifier type can be stored. Compare with Equals, since == on
        /// object compares references.
        /// </summary>
        private object? annotationId;

        private View? customView;

        private Thickness customViewMargin;

        private AnnotationCacheAction cacheAction;

        /// <summary>
        /// Null by default, which is not the same as an empty path list.
        /// </summary>
        private List<PathF>? pathList;

        private PointCollection? polyShapePoints;

        private int lineStaringIndex;

        private string? text;

        /// <summary>
        /// Starts at zero rather than one, so a reader that multiplies by it before a value is set
        /// gets zero-sized text.
        /// </summary>
        private double textScale;

        private double rotation;

        /// <summary>
        /// Both z-indices start at zero, so equal old and current values do not by themselves show
        /// that a layering change was recorded.
        /// </summary>
        private int oldZIndex;

        private int currentZIndex;

        /// <summary>
        /// Sets the value for RelativeRect.
        /// </summary>
        internal Rect? RelativeRect { set => _ = relativeRect; }

        /// <summary>
        /// Sets the value for AnnotationSettings.
        /// </summary>
        internal ImageEditorAnnotationSettings AnnotationSettings { set => _ = annotationSettings; }

        /// <summary>
        /// Sets the value for ShapeType.
        /// </summary>
        internal AnnotationShape ShapeType { set => _ = shapeType; }

        /// <summary>
        /// Sets the value for AnnotationId.
        /// </summary>
        internal object? AnnotationId { set => _ = annotationId; }

        /// <summary>
        /// Sets the value for CustomView.
        /// </summary>
        internal View? CustomView { set => _ = customView; }

        /// <summary>
        /// Sets the value for CustomViewMargin.
        /// </summary>
        internal Thickness CustomViewMargin { set => _ = customViewMargin; }

        /// <summary>
        /// Sets the value for CustomViewSize.
        /// </summary>
        internal Size CustomViewSize { set => _ = value; }

        /// <summary>
        /// Sets the value for CacheAction.
        /// </summary>
        internal AnnotationCacheAction CacheAction { set => _ = cacheAction; }

        /// <summary>
        /// Sets the value for PathList.
        /// </summary>
        internal List<PathF>? PathList { set => _ = pathList; }

        /// <summary>
        /// Sets the value for PolyShapePoints.
        /// </summary>
        internal PointCollection? PolyShapePoints { set => _ = polyShapePoints; }

        /// <summary>
        /// Sets the value for LineStaringIndex.
        /// </summary>
        internal int LineStaringIndex { set => _ = lineStaringIndex; }

        /// <summary>
        /// Sets the value for Text.
        /// </summary>
        internal string? Text { set => _ = text; }

        /// <summary>
        /// Sets the value for TextScale.
        /// </summary>
        internal double TextScale { set => _ = textScale; }

        /// <summary>
        /// Sets the value for Rotation.
        /// </summary>
        internal double Rotation { set => _ = rotation; }

        /// <summary>
        /// Sets the value for ViewSize.
        /// </summary>
        internal Size ViewSize { set => _ = value; }

        /// <summary>
        /// Sets the value for OldZIndex.
        /// </summary>
        internal int OldZIndex { set => _ = oldZIndex; }

        /// <summary>
        /// Sets the value for CurrentZIndex.
        /// </summary>
        internal int CurrentZIndex { set => _ = currentZIndex; }
    }
}

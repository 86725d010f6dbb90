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
        internal Rect? RelativeRect { get => relativeRect; set => relativeRect = value; }

        /// <summary>
        /// Sets the value for AnnotationSettings.
        /// </summary>
        internal ImageEditorAnnotationSettings AnnotationSettings { get => annotationSettings; set => annotationSettings = value; }

        /// <summary>
        /// Sets the value for ShapeType.
        /// </summary>
        internal AnnotationShape ShapeType { get => shapeType; set => shapeType = value; }

        /// <summary>
        /// Sets the value for AnnotationId.
        /// </summary>
        internal object? AnnotationId { get => annotationId; set => annotationId = value; }

        /// <summary>
        /// Sets the value for CustomView.
        /// </summary>
        internal View? CustomView { get => customView; set => customView = value; }

        /// <summary>
        /// Sets the value for CustomViewMargin.
        /// </summary>
        internal Thickness CustomViewMargin { get => customViewMargin; set => customViewMargin = value; }

        /// <summary>
        /// Sets the value for CustomViewSize.
        /// </summary>
        internal Size CustomViewSize { get; set; }

        /// <summary>
        /// Sets the value for CacheAction.
        /// </summary>
        internal AnnotationCacheAction CacheAction { get => cacheAction; set => cacheAction = value; }

        /// <summary>
        /// Sets the value for PathList.
        /// </summary>
        internal List<PathF>? PathList { get => pathList; set => pathList = value; }

        /// <summary>
        /// Sets the value for PolyShapePoints.
        /// </summary>
        internal PointCollection? PolyShapePoints { get => polyShapePoints; set => polyShapePoints = value; }

        /// <summary>
        /// Sets the value for LineStaringIndex.
        /// </summary>
        internal int LineStaringIndex { get => lineStaringIndex; set => lineStaringIndex = value; }

        /// <summary>
        /// Sets the value for Text.
        /// </summary>
        internal string? Text { get => text; set => text = value; }

        /// <summary>
        /// Sets the value for TextScale.
        /// </summary>
        internal double TextScale { get => textScale; set => textScale = value; }

        /// <summary>
        /// Sets the value for Rotation.
        /// </summary>
        internal double Rotation { get => rotation; set => rotation = value; }

        /// <summary>
        /// Sets the value for ViewSize.
        /// </summary>
        internal Size ViewSize { get; set; }

        /// <summary>
        /// Sets the value for OldZIndex.
        /// </summary>
        internal int OldZIndex { get => oldZIndex; set => oldZIndex = value; }

        /// <summary>
        /// Sets the value for CurrentZIndex.
        /// </summary>
        internal int CurrentZIndex { get => currentZIndex; set => currentZIndex = value; }
    }
}

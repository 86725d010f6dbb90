/*
 * Shared default values for annotation drawing and selection: stroke, opacity, border style,
 * selection margins, cloud arc size and signature sizes. The fields are static and writable, so a
 * change made at run time is seen by every user in the process.
 */
namespace Syncfusion.Maui.PdfViewer
{
    internal static class AnnotationConstants
    {
        internal static int DefaultStrokeThickness = 1;
        internal static float DefaultOpacity = 1;
        internal static int SelectionBorderMargin = 9;
        internal static int ArrowAnnotationViewMargin = 9;
        internal static int SelectionBorderThickness = 2;
        /// <summary>
        /// 96 / 72 is about 1.333. SelectAnnotation multiplies view bounds and the selection margin
        /// by this value times the viewport zoom.
        /// </summary>
        internal static double ZoomFactor = 96f / 72f;

        /// <summary>
        /// Gets or sets the Page size multiplier
        /// </summary>
        internal static double PageSizeMultiplier { get; set; } = 3;
        internal static BorderStyle DefaultBorderStyle = BorderStyle.Solid;
        internal static int ArcSizeOfCloud = 10;
        internal static float SignatureFontSize = 30;
        internal static float SignatureInkStrokeSize = 50;
        internal static float MaximumStampSignatureDimension = 90;
        internal static float MaximumFreeHandSignatureDimension = 186;
    }
}

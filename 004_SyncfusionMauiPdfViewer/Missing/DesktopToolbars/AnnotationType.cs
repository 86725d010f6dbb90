/*
 * Names the tools the desktop annotation toolbars can pick; AnnotationToolbarHelper keeps the
 * picked one and hands it to the viewer to set its annotation mode.
 */
namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The tools of the desktop annotation toolbars.
    /// </summary>
    internal enum AnnotationType
    {
        /// <summary>
        /// Set again when annotation mode is turned off.
        /// </summary>
        None,
        Highlight,
        Underline,
        StrikeOut,
        Squiggly,
        Square,
        Circle,
        Line,
        Arrow,
        Polyline,
        Polygon,
        Cloud,
        Ink,
        Erase,
        FreeText,
        StickyNote,
        Stamp,
        HandWrittenSignature,
        ColorPicker
    }
}

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the annotation mode of the CalvaRo.
    /// </summary>
    public enum AnnotationMode
    {
        /// <summary>
        /// Specifies the none value.
        /// </summary>
        None = 0,
        /// <summary>
        /// Specifies the square value.
        /// </summary>
        Square = 1,
        /// <summary>
        /// Specifies the circle value.
        /// </summary>
        Circle = 2,
        /// <summary>
        /// Specifies the line value.
        /// </summary>
        Line = 3,
        /// <summary>
        /// Specifies the arrow value.
        /// </summary>
        Arrow = 4,
        /// <summary>
        /// Specifies the ink value.
        /// </summary>
        Ink = 5,
        /// <summary>
        /// Specifies the InkEraser value.
        /// </summary>
        InkEraser = 6,
        /// <summary>
        /// Specifies the highlight value.
        /// </summary>
        Highlight = 7,
        /// <summary>
        /// Specifies the underline value.
        /// </summary>
        Underline = 8,
        /// <summary>
        /// Specifies the strikeout value.
        /// </summary>
        StrikeOut = 9,
        /// <summary>
        /// Specifies the squiggly value.
        /// </summary>
        Squiggly = 10,
        /// <summary>
        /// Specifies the polyline value.
        /// </summary>
        Polyline = 11,
        /// <summary>
        /// Specifies the polygon value.
        /// </summary>
        Polygon = 12,
        /// <summary>
        /// Specifies the FreeText value.
        /// </summary>
        FreeText = 13,
        /// <summary>
        /// Specifies the Signature value.
        /// </summary>
        Signature = 14,
        /// <summary>
        /// Specifies the StickyNote value.
        /// </summary>
        StickyNote = 15,
        /// <summary>
        /// Specifies the Stamp value.
        /// </summary>
        Stamp = 16
    }
}

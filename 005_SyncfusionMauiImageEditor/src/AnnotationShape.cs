namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Specifies the type of shape for annotation.
    /// </summary>
    [Flags]
    public enum AnnotationShape
    {
        /// <summary>
        /// Specifies rectangle shape annotation.
        /// </summary>
        Rectangle = 0x01,

        /// <summary>
        /// Specifies circle shape annotation.
        /// </summary>
        Circle = 0x02,

        /// <summary>
        /// Specifies line shape annotation.
        /// </summary>
        Line = 0x04,

        /// <summary>
        /// Specifies arrow line shape annotation.
        /// </summary>
        Arrow = 0x08,

        /// <summary>
        /// Specifies double sided arrow line shape annotation.
        /// </summary>
        DoubleArrow = 0x10,

        /// <summary>
        /// Specifies dotted line annotation.
        /// </summary>
        Dotted = 0x20,

        /// <summary>
        /// Specifies dotted arrow line shape annotation.
        /// </summary>
        DottedArrow = 0x40,

        /// <summary>
        /// Specifies dotted double sided arrow line shape annotation.
        /// </summary>
        DottedDoubleArrow = 0x80,

        /// <summary>
        /// Specifies polygon shape annotation.
        /// </summary>
        Polygon = 0x100,

        /// <summary>
        /// Specifies polyline shape annotation.
        /// </summary>
        Polyline = 0x200,

        /// <summary>
        /// Specifies pen shape annotation.
        /// </summary>
        Pen = 0x400,

        /// <summary>
        /// Specifies text annotation.
        /// </summary>
        Text = 0x800,

        /// <summary>
        /// Specifies freehand line annotation.
        /// </summary>
        FreehandLine = 0x1000,

        /// <summary>
        /// Specifies custom view annotation.
        /// </summary>
        CustomView = 0x2000,
    }
}

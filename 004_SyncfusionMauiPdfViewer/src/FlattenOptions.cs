namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the flatten value options.
    /// </summary>
    public enum FlattenOptions
    {
        /// <summary>
        /// The flatten functionality is not there.
        /// </summary>
        None = 0,

        /// <summary>
        /// The flatten functionality is not supported.
        /// </summary>
        Unsupported = 1,

        /// <summary>
        /// The form fields are flattened into the pages.
        /// </summary>
        Form = 2,

        /// <summary>
        /// The form fields and the annotations are flattened into the pages.
        /// </summary>
        FormWithAnnotations = 3

    }
}

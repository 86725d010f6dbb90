namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Specifies interface for common annotation behavior in CalvaRo.
    /// </summary>
    internal interface IAnnotationView
    {
        /// <summary>
        /// Gets or sets the annotation.
        /// </summary>
        Annotation Annotation { get; set; }

        /// <summary>
        /// The method call to set the automationid.
        /// </summary>
        void SetAutomationId();
    }
}

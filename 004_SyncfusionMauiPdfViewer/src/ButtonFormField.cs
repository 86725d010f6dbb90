using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a button field in a form.
    /// </summary>
    public partial class ButtonFormField : FormField
    {
        /// <summary>
        /// These are get-only, so they can be assigned only while the field is being constructed.
        /// </summary>
        internal string Text { get; }
        internal float FontSize { get; }
        internal PdfDestination Destination { get; }
        internal PdfBrush BackBrush { get; }
    }
}

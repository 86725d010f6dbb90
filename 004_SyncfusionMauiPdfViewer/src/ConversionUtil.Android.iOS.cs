/*
 * Declares an internal class that has no members here.
 */
using Syncfusion.Pdf.Interactive;
namespace Syncfusion.Maui.PdfViewer
{
    internal class ConversionUtil
    {        
    }
}

using Microsoft.Maui.Controls.Internals;
using Syncfusion.Pdf.Parsing;
using Foundation;
using UIKit;
using Microsoft.Maui.Platform;
using Microsoft.Maui;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Provides printing of PDF documents.
    /// </summary>
    internal class PrintService
    {
        #region Platform Specific Implementation

        /// <summary>
        /// Print the document.
        /// </summary>
        /// <param name="documentStream">Stream of the document to be printed.</param>
        /// <param name="handler">Element handler.</param>
        /// <param name="pageCount">Page count.</param>
        internal void Print(Stream documentStream, IElementHandler handler, int pageCount)
        {
            // Only the stream is used; the whole document is sent to the system print dialog.
            PrintDocument(documentStream);
        }

        #region Printing
        /// <summary>
        /// Print the document.
        /// </summary>
        /// <param name="inputStream">Stream of the document to be printed.</param>
        internal void PrintDocument(Stream inputStream)
        {
            // Uses the shared iOS print controller. NSData.FromStream reads the stream from its
            // current position into memory before the dialog opens.
            var printController = UIPrintInteractionController.SharedPrintController;
            var printInfo = UIPrintInfo.PrintInfo;
            printInfo.OutputType = UIPrintInfoOutputType.General;
            printInfo.JobName = "";
            printController.PrintingItem = NSData.FromStream(inputStream);
            printController.PrintInfo = printInfo;
            printController.Present(true, (handler, completed, err) =>
            {
                // A cancelled job without an error does nothing. An error is only written to the
                // console; it is not reported to the caller.
                if (!completed)
                {
                    if (err != null)
                    {
                        Console.Write("Error");
                    }
                }
            });
        }
        #endregion

        #endregion
    }
}

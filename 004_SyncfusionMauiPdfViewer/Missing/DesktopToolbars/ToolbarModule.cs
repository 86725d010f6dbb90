using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The viewer's main toolbar, which the annotation toolbar takes the place of while it shows.
    /// </summary>
    internal partial class ToolbarModule
    {
        /// <summary>The main toolbar view.</summary>
        internal View? ToolbarView { get; set; }

        /// <summary>The width the main toolbar takes: the viewer's width.</summary>
        internal double totalWidth => this.pdfViewer.Width;

        /// <summary>Shows the main toolbar again.</summary>
        internal void ShowToolbar()
        {
            if (this.ToolbarView != null)
            {
                this.ToolbarView.IsVisible = true;
            }
        }
    }
}

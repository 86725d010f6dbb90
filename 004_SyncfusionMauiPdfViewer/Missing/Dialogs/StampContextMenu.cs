using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class StampContextMenu
    {
        /// <summary>
        /// Gets the list of the menu's custom stamp entries, which the custom stamp icon joins.
        /// </summary>
        internal VerticalStackLayout StampList { get; } = new VerticalStackLayout();
    }
}

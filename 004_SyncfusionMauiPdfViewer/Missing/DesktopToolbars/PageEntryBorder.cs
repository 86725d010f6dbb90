using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The bordered page number entry of the desktop toolbar.
    /// </summary>
    internal class PageEntryBorder : Border
    {
        internal PageEntryBorder()
        {
            this.Content = this.PageEntry;
        }

        internal PageNumberEntry PageEntry { get; } = new PageNumberEntry();
    }

    /// <summary>
    /// The entry that shows the current page and takes a page number to go to.
    /// </summary>
    internal class PageNumberEntry : Entry
    {
        /// <summary>The text shown, e.g. "3 of 10".</summary>
        internal string PageNumberEntryText
        {
            get => this.Text;
            set => this.Text = value;
        }
    }
}

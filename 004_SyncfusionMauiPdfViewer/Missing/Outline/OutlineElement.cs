using System.Linq;
using Syncfusion.Pdf.Interactive;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class OutlineElement
    {
        /// <summary>The element of the bookmark: its title, its page and the elements of the bookmarks nested in it.</summary>
        internal static OutlineElement FromBookmark(PdfBookmark bookmark) => new OutlineElement(bookmark)
        {
            Title = bookmark.Title,
            PageIndex = bookmark.Destination?.PageIndex ?? bookmark.NamedDestination?.Destination.PageIndex ?? -1,
            children = bookmark.Select(FromBookmark).ToList(),
        };
    }
}

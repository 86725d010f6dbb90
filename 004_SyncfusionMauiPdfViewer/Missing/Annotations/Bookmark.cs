using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf.Interactive;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class Bookmark
    {
        private BookmarkDestination destination;

        /// <summary>
        /// A bookmark read from the document's outline, with its children.
        /// </summary>
        internal Bookmark(PdfBookmark source)
        {
            this.name = source.Title;
            if (source.Destination != null)
            {
                this.destination = new BookmarkDestination(source.Destination.PageIndex, new PointF(source.Destination.Location.X, source.Destination.Location.Y));
            }

            if (source.NamedDestination != null)
            {
                this.NamedDestination = new BookmarkNamedDestination(source.NamedDestination.Title, source.NamedDestination.Destination.PageIndex);
            }

            this.pageNumber = (this.destination?.PageIndex ?? this.NamedDestination?.PageIndex ?? -1) + 1;
            this.Color = source.Color;
            this.TextStyle = source.TextStyle.HasFlag(PdfTextStyle.Bold) ? BookmarkStyle.Bold : source.TextStyle.HasFlag(PdfTextStyle.Italic) ? BookmarkStyle.Italic : BookmarkStyle.Regular;
            this.ChildBookmarks = source.Select(child => new Bookmark(child)).ToList();
        }

        /// <summary>The title shown in the outline.</summary>
        internal string Title => this.name ?? string.Empty;

        /// <summary>The place the bookmark goes to: as read or set, else the top of its page.</summary>
        internal BookmarkDestination Destination
        {
            get => this.destination ?? (this.pageNumber > 0 ? new BookmarkDestination(this.pageNumber - 1, PointF.Zero) : null);
            set => this.destination = value;
        }

        /// <summary>The named destination the bookmark goes to, or null.</summary>
        internal BookmarkNamedDestination NamedDestination { get; set; }

        /// <summary>The colour of the title, or null for the reader's default.</summary>
        internal Color Color { get; set; }

        /// <summary>How the title is shown.</summary>
        internal BookmarkStyle TextStyle { get; set; }

        /// <summary>The bookmarks nested below this one.</summary>
        internal List<Bookmark> ChildBookmarks { get; set; } = new List<Bookmark>();
    }

    /// <summary>
    /// A place in the document: a page, by zero-based index, and a point on it in page points.
    /// </summary>
    internal class BookmarkDestination
    {
        internal BookmarkDestination(int pageIndex, PointF location)
        {
            this.PageIndex = pageIndex;
            this.Location = location;
        }

        internal int PageIndex { get; }

        internal PointF Location { get; }
    }

    /// <summary>
    /// A destination kept under a name, on a page given by zero-based index.
    /// </summary>
    internal class BookmarkNamedDestination
    {
        internal BookmarkNamedDestination(string title, int pageIndex)
        {
            this.Title = title;
            this.PageIndex = pageIndex;
        }

        internal string Title { get; }

        internal int PageIndex { get; }
    }
}

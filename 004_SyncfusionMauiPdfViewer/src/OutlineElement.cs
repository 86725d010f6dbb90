using Microsoft.Maui.Graphics;
using Syncfusion.Pdf.Interactive;
using System.Collections.Generic;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the bookmark element.
    /// </summary>
    public partial class OutlineElement
    {
        #region Fields

        /// <summary>
        /// Represents bookmark.
        /// </summary>
        private Syncfusion.Pdf.Interactive.PdfBookmark? bookmark;

        /// <summary>
        /// Represents children.
        /// </summary>
        private IReadOnlyList<OutlineElement>? children;

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        public string Title { internal get; set; }

        /// <summary>
        /// Gets the children.
        /// </summary>
        public IReadOnlyList<OutlineElement>? Children { get { return children; } }
        #endregion

        #region Internal Properties
        /// <summary>
        /// Gets or sets the PageIndex.
        /// </summary>
        internal int PageIndex { private get; set; } = -1;

        /// <summary>
        /// Gets or sets the destination.
        /// </summary>
        internal PointF Destination { private get; set; }
        /// <summary>
        /// Gets or sets the bookmark.
        /// </summary>
        internal PdfBookmark? Bookmark { private get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="OutlineElement"/> class.
        /// </summary>
        /// <param name="bookmark">The bookmark.</param>
        internal OutlineElement(Syncfusion.Pdf.Interactive.PdfBookmark bookmark)
        {
            // This fills the private field only. The internal Bookmark property is separate and
            // stays null until it is assigned on its own. PageIndex stays -1 until set.
            this.bookmark = bookmark;
        }
        #endregion

    }
}

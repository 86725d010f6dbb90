/*
 * Wraps PDF bookmarks as bindable nodes for the bookmark pane, mirroring the document's bookmark
 * outline as a tree. The constructor reads the title and target page once, then recurses over the
 * child bookmarks, so wrapping a root builds its whole subtree in one pass. Expanded state and
 * left margin are the only values in this class whose setters notify listeners.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf.Interactive;

namespace Syncfusion.Maui.PdfViewer
{
    internal class BookmarkPaneBindingContext : INotifyPropertyChanged
    {
        private PdfBookmark bookmark;
        private bool isExpanded;
        private IReadOnlyList<BookmarkPaneBindingContext>? children;
        private int pageIndex;
        private int leftMargin;
        private string? title;
        private bool hasChildren;

        #region Constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal BookmarkPaneBindingContext(PdfBookmark bookmark)
        {
            this.bookmark = bookmark;
            this.title = bookmark.Title;
            // The page index comes from the direct destination first, then from the named
            // destination's target. A bookmark with neither gets -1, which marks it as having no
            // target page.
            this.pageIndex = bookmark.Destination?.PageIndex ?? bookmark.NamedDestination?.Destination.PageIndex ?? -1;
            // Each child is wrapped recursively in source order, so a child is fully built, with
            // its own children, before its next sibling. A leaf bookmark yields an empty list.
            this.Children = bookmark.Select(child => new BookmarkPaneBindingContext(child)).ToList();
            // This is computed once from the children built on the line above, so it must come
            // after that line. It is not recomputed afterwards.
            this.hasChildren = this.Children.Count > 0;
        }
        #endregion

        #region Public Events

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        #endregion

        #region Internal properties

        /// <summary>
        /// This is assigned only in the constructor, and keeps the same order as the source
        /// bookmark's children.
        /// </summary>
        internal IReadOnlyList<BookmarkPaneBindingContext> Children
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        internal int PageIndex
        {
            get => this.pageIndex;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
               
            }
        }

        internal PointF Destination
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating expanded or not.
        /// </summary>
        public bool IsExpanded
        {
            // Public so bindings in the pane can set it.
            get => this.isExpanded;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The field is stored before notifying, so handlers that read IsExpanded see the
                // new value. There is no equality check, so setting the same value notifies again.
                this.isExpanded = value;
                this.OnPropertyChanged(nameof(this.IsExpanded));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating left margin.
        /// </summary>
        public int LeftMargin
        {
            get => this.leftMargin;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // As with IsExpanded, a notification is raised on every set, even when the value
                // is unchanged.
                this.leftMargin = value;
                this.OnPropertyChanged(nameof(this.LeftMargin));
            }
        }

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>The title.</value>
        public string? Title
        {
            get => this.title;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
              
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has children.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has children; otherwise, <c>false</c>.
        /// </value>
        public bool HasChildren
        {
            get => this.hasChildren;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
             
            }
        }
        #endregion


        #region Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged(string propertyName = "")
        {
            // When nothing is subscribed, the null-conditional call raises nothing. Bindings
            // commonly read the empty default name as meaning that all properties changed.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}

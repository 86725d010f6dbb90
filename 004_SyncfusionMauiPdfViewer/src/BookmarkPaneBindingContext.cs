using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf.Interactive;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Internal, so these pane binding objects stay out of the public surface. Each one is built
    /// from a single PdfBookmark passed to the constructor.
    /// </summary>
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
        /// Getter-only auto-property, so it can be assigned only during construction and the list
        /// reference is fixed for the object's life. IReadOnlyList gives consumers no way to add or
        /// remove children.
        /// </summary>
        internal IReadOnlyList<BookmarkPaneBindingContext> Children
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        internal int PageIndex
        {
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
            // Public so bindings in the pane can set it. Like the other properties here it has no
            // get accessor.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
               
            }
        }

        /// <summary>
        /// Gets or sets a value indicating left margin.
        /// </summary>
        public int LeftMargin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>The title.</value>
        public string? Title
        {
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
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
             
            }
        }
        #endregion


        #region Methods
        /// <summary>
        /// The parameter has no CallerMemberName attribute, so every caller has to pass the
        /// property's name explicitly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged(string propertyName = "")
        {
        }

        #endregion
    }
}

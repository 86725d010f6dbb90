using Microsoft.Maui.Graphics;
using System.Collections.Generic;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a collection of toolbars in the PDF viewer control.
    /// </summary>
    public class ToolbarCollection : HorizontalStackLayout
    {
        private List<Toolbar> toolbars;

        /// <summary>
        /// This count is kept apart from the list. Add does not change it, so it holds only what
        /// internal code assigns.
        /// </summary>
        private int count;

        internal ToolbarCollection()
        {
            toolbars = new List<Toolbar>();
        }

        /// <summary>
        /// Get or set a number of items in the collection.
        /// </summary>
        public int Count { 
            get
            {
                return count;
            }
            internal set
            {
                count = value;
            } 
        }

        /// <summary>
        /// Gets or sets the toolbar at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the toolbar.</param>
        public Toolbar this[int index] { 
            get
            {
                // An index outside the list throws ArgumentOutOfRangeException.
                return toolbars[index];
            }
            internal set
            {

            } 
        }

        /// <summary>
        /// Appends without checking for null or for a toolbar already in the list.
        /// </summary>
        internal void Add(Toolbar toolbar)
        {
            this.toolbars.Add(toolbar);
        }
    }
}

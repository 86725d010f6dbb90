using System;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Interactive;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the event arguments for the event.
    /// </summary>
    internal class OutlineEventArgs : EventArgs
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="OutlineEventArgs"/> class.
        /// </summary>
        /// <param name="renamedBookamrk">The name of the renamed bookmark.</param>
        /// <param name="deletedBookmark">The deleted bookmark name.</param>
        internal OutlineEventArgs(string renamedBookamrk, string deletedBookmark)
        {
            // Both names are stored as passed, with no check. One instance can report a rename and
            // a deletion together.
            RenamedBookmark = renamedBookamrk;
            // A caller reporting only one action passes null for the other, as the property
            // remarks describe.
            DeletedBookmark = deletedBookmark;
        }


        #endregion

        #region Internal Properties
        /// <summary>
        /// Gets or sets the name of the renamed bookmark.
        /// </summary>
        /// <remarks>
        /// The value of the property is <see langword="null" /> if there was no bookmark renamed.
        /// </remarks>
        internal string RenamedBookmark { get; set; } 

        /// <summary>
        /// Gets or sets the name of the deleted bookmark.
        /// </summary>
        /// <remarks>
        /// The value of the property is <see langword="null" /> if there was no bookmark deleted.
        /// </remarks>
        internal string DeletedBookmark { get; set; }
        #endregion
    }
}

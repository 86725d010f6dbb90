using System.ComponentModel;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;


namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// A binding context for custome bookmark adding dialog.
    /// </summary>
    internal class CustomBookmarkBindingContext : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Represents the current bookmark.
        /// </summary>
        private Bookmark? customBookmark;

        /// <summary>
        ///<see langword="true" />when enables the "Add" or "Update" button in the custom bookmark dialog;
        /// otherwise, <see langword="false" />. Default is <see langword="false" />.
        /// </summary>
        private bool isAllowEdit;

        #endregion

        #region Override Events

        /// <summary>
        /// Called when the property is changed.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        #endregion

        #region Internal Properties

        /// <summary>
        /// Gets or sets the current bookmark.
        /// </summary>
        public Bookmark? Bookmark { set { customBookmark = value; } }
        
        /// <summary>
        /// Gets or sets a value indicating whether to allow to edit.
        /// </summary>
        public bool IsAllowEdit 
        {
            // Write-only. The flag is private with no getter, so only this class can read it.
            set
            {
                // Repeated writes of the same value are skipped. Either way, this setter raises no
                // PropertyChanged event.
                if (this.isAllowEdit != value)
                {
                    this.isAllowEdit = value;
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomBookmarkBindingContext"/> class.
        /// </summary>
        /// <param name="customBookmark">The current bookmark.</param>
        public CustomBookmarkBindingContext(Bookmark? customBookmark) 
        {
            // Null is accepted, meaning no current bookmark. The Bookmark setter later overwrites
            // this same field.
            this.customBookmark = customBookmark;
        }
        #endregion
    }
}

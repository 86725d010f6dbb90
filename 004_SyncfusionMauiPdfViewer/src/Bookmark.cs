using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the bookmark that is used in bookmark pane.
    /// </summary>
    /// <seealso cref="INotifyPropertyChanged" />
    public partial class Bookmark : INotifyPropertyChanged
    {
        private int pageNumber;
        private string? name;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Bookmark"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="pageNumber">The page number.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bookmark(string name, int pageNumber)
        {
            this.name = name;
            this.pageNumber = pageNumber;
        }

        #endregion

        #region Public Events
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the page number.
        /// </summary>
        /// <value>The page number.</value>
        public int PageNumber
        {
            get => this.pageNumber;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pageNumber = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.PageNumber)));
            }
        }

        /// <summary>
        /// Gets or sets the name of the bookmark.
        /// </summary>
        /// <value>The name.</value>
        public string? Name
        {
            // Declared nullable, so null can be assigned here even though the constructor's name
            // parameter is non-nullable.
            get => this.name;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.name = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.Name)));
            }
        }

        #endregion
    }
}

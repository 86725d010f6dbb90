using Microsoft.Maui.Controls;
using System.ComponentModel;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the class that is used to convert the flow direction to rotation.
    /// </summary>
    internal partial class FlowDirectionToRotationConverter : IValueConverter
    {
    }

    /// <summary>
    /// Represents the class that is used to convert the input to its inverse.
    /// </summary>
    internal partial class InverseBooleanConverter : IValueConverter
    {
    }

#if !WINDOWS
    /// <summary>
    /// Represents the class that is used to update icon for the custom bookmark based
    /// on publisher enabled state and theme setting.
    /// </summary>
    internal class OutlineElementCustomBookmarkIconConverter : INotifyPropertyChanged
    {
        /// <summary>
        /// Represents whether the view is enabled.
        /// </summary>
        private bool isEnabled;

        /// <summary>
        /// Initializes a new instance of the <see cref="OutlineElementCustomBookmarkIconConverter" /> class.
        /// </summary>
        public OutlineElementCustomBookmarkIconConverter()
        {
        }

        /// <summary>
        /// Gets or sets the value indicating whether to update view.
        /// </summary>
        public bool IsEnabled
        {
            set { this.isEnabled = value; this.OnPropertyChanged("ImageSource"); }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;
        
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        /// <param name="propertyName">A name of a property.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
#endif

#if WINDOWS
    /// <summary>
    /// Represents the class that is used to update icon for the custom bookmark based
    /// on publisher enabled state and theme setting.
    /// </summary>
    internal class OutlineElementCustomBookmarkIconConverter : INotifyPropertyChanged
    {
        /// <summary>
        /// Represents whether the view is enabled.
        /// </summary>
        private bool isEnabled;

        /// <summary>
        /// Initializes a new instance of the <see cref="OutlineElementCustomBookmarkIconConverter" /> class.
        /// </summary>
        public OutlineElementCustomBookmarkIconConverter()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether to update view.
        /// </summary>
        public bool IsEnabled
        {
            set { this.isEnabled = value; this.OnPropertyChanged("ImageSource"); }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;
        
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        /// <param name="propertyName">A name of a property.</param>
        protected void OnPropertyChanged(string propertyName)
        {
        }
    }
#endif

    /// <summary>
    /// Represents the class that is used to change the expand icon based on RTL and Non RTL.
    /// </summary>
    internal partial class OutlineElementExpandIconConverter : IValueConverter
    {
        #region Fields

        /// <summary>
        /// Represents the flag indicating whether RTL (right-to-left) is being used.
        /// </summary>
        private bool isRTL;

        #endregion

        #region Internal Properties

        /// <summary>
        /// Gets or sets the value indicating whether to use RTL (right-to-left).
        /// </summary>
        internal bool IsRTL { set { isRTL = value; } }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="OutlineElementExpandIconConverter" /> class.
        /// </summary>
        public OutlineElementExpandIconConverter()
        {
        }
        #endregion
    }

    /// <summary>
    /// Represents the class that is used to adjust the item margin when no children present. This is required where
    /// all bookmarks don't have children.
    /// </summary>
    internal partial class OutlineElementMarginConverter : IValueConverter
    {
    }

    /// <summary>
    /// Represents the class that is used to adjust the item padding based on RTL and Non-RTL.
    /// </summary>
    internal partial class OutlineElementPaddingConverter : IValueConverter
    {
    }
}

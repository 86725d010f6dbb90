using Microsoft.Maui.Controls;
using Syncfusion.Maui.Buttons;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a custom layout for zoom mode in a PDF viewer.
    /// </summary>
    internal class ZoomModeView : Border, IThemeElement
    {
        #region Constructor

#pragma warning disable CS8618
        /// <summary>
        /// CS8618 is silenced for this constructor. The bare restore after it re-enables every
        /// warning disabled earlier in the file, not only CS8618.
        /// </summary>
        internal ZoomModeView() 
        { 
            // Styling runs inside the constructor, before the view can be added to any layout.
            ApplyDynamicStyles();
        }
#pragma warning restore

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the background color of the zoom layout.
        /// </summary>
        internal Color ZoomModeViewBackgroundColor
        {
            // Write-only: there is no getter, so the applied background cannot be read back
            // through this property.
            set
            {
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Applies dynamic styles based on the theme.
        /// </summary>
        private void ApplyDynamicStyles()
        {
        }

        /// <summary>
        /// Method to handle the control theme changed event.
        /// </summary>
        /// <param name="oldTheme">The oldtheme.</param>
        /// <param name="newTheme">The newtheme.</param>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
        }

        /// <summary>
        /// Method to handle the common theme changed event.
        /// </summary>
        /// <param name="oldTheme">The oldtheme.</param>
        /// <param name="newTheme">The newtheme.</param>
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
        }

        #endregion
    }
}

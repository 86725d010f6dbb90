using Microsoft.Maui.Controls;
using Syncfusion.Maui.Buttons;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a custom layout for page settings in a PDF viewer.
    /// </summary>
    internal class PageSettingsLayoutView : Border, IThemeElement
    {
        #region Constructor

#pragma warning disable CS8618
        /// <summary>
        /// CS8618 (a non-nullable member left unset when the constructor exits) is silenced for
        /// this constructor only and restored right after it.
        /// </summary>
        internal PageSettingsLayoutView() 
        { 
            // Styling runs inside the constructor, before the view can be added to any layout.
            ApplyDynamicStyles();
        }
#pragma warning restore CS8618
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the background color of the page settings layout.
        /// </summary>
        internal Color PageSettingsLayoutViewBackgroundColor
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

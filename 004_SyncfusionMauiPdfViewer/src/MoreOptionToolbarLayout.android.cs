using Syncfusion.Maui.Buttons;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a custom layout for the more options toolbar in a PDF viewer.
    /// </summary>
    internal class MoreOptionToolbarLayout : Border, IThemeElement
    {
        /// <summary>
        /// The class is internal, so this public constructor is reachable only inside the assembly.
        /// </summary>
        public MoreOptionToolbarLayout()
        {
            // Styling runs inside the constructor, before the border can be added to any layout.
            ApplyDynamicStyles();
        }

        /// <summary>
        /// Gets or sets the background color of the option toolbar layout.
        /// </summary>
        internal Color MoreOptionToolbarLayoutBackgroundColor
        {
            // Write-only: there is no getter, so the applied background cannot be read back
            // through this property.
            set
            {
            }
        }

        /// <summary>
        /// Method that applies dynamic styles based on the theme.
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
    }
}

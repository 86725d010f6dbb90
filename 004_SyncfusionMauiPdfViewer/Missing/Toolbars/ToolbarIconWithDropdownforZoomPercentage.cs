using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ToolbarIconWithDropdownforZoomPercentage
    {
        private Label dropDown;

        private Grid grid;

        internal Label IconLabel { get; set; }

        /// <summary>Styles the button for its enabled state: a disabled one is dimmed.</summary>
        internal void ApplyControlTheme()
        {
            if (this.IsEnabled)
            {
                this.ApplyNormalStyle();
            }
            else
            {
                this.ApplyDisabledStyle();
            }

            // Opacity follows the isDisabled field rather than IsEnabled; a disabled button is
            // shown at half opacity.
            this.Opacity = this.isDisabled ? 0.5 : 1;
        }
    }
}

using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ToolbarButtonIcon
    {
        private Label dropDown;

        private Grid grid;

        /// <summary>The name of a menu row.</summary>
        internal Label NameLabel { get; set; }

        /// <summary>The icon glyph the button shows, or null when it shows none.</summary>
        internal string? Icon => string.IsNullOrEmpty(this.IconLabel?.Text) ? null : this.IconLabel.Text;

        /// <summary>The name a menu row shows, or null.</summary>
        private string? name => this.NameLabel?.Text;

        /// <summary>The hover colour of toolbar buttons under a dark theme.</summary>
        private Color ToolbarButtonBackgroundHover => CommonMethods.GetResourceColor("PdfViewerToolbarItemDarkHoverColor", Color.FromArgb("#14FFFFFF"));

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

            this.Opacity = this.isDisabled ? 0.5 : 1;
        }
    }
}

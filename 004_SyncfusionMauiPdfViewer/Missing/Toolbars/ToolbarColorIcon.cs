using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ToolbarColorIcon
    {
        private Color fillEllipseStrokeColor;

        private Color color;

        private bool isDisabled;

        /// <summary>The name of the toolkit theme the swatch is styled for.</summary>
        internal string ControlThemeName { get; set; } = SfThemeResources.GetCommonThemeName();

        /// <summary>Styles the swatch for its enabled state: a disabled one is dimmed and keeps its look.</summary>
        internal void ApplyControlTheme()
        {
            this.isDisabled = !this.IsEnabled;
            this.Opacity = this.isDisabled ? 0.5 : 1;
        }
    }
}

using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// A button showing a glyph of an icon font, as the sticky note dialog's edit and close
    /// buttons do.
    /// </summary>
    internal class CustomButton : Button
    {
        /// <summary>
        /// Gets or sets the colour of the icon glyph.
        /// </summary>
        internal Color FontIconForegroundColor
        {
            get => this.TextColor;
            set => this.TextColor = value;
        }

        /// <summary>
        /// Gets or sets the corner radius; the button rounds it to whole units.
        /// </summary>
        internal new double CornerRadius
        {
            get => base.CornerRadius;
            set => base.CornerRadius = (int)System.Math.Round(value);
        }
    }
}

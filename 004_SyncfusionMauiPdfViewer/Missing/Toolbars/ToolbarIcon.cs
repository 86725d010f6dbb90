using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// What the toolbar's icon buttons share: the background they show and the theme they are styled for.
    /// </summary>
    internal abstract class ToolbarIcon : Border
    {
        internal static readonly BindableProperty BorderBackgroundProperty =
            BindableProperty.Create(nameof(BorderBackground), typeof(Color), typeof(ToolbarIcon), Colors.Transparent);

        /// <summary>The background colour of the button; transparent shows the theme's hover colour.</summary>
        internal Color BorderBackground
        {
            get => (Color)this.GetValue(BorderBackgroundProperty);
            set => this.SetValue(BorderBackgroundProperty, value);
        }

        /// <summary>The name of the toolkit theme the button is styled for.</summary>
        internal string ControlThemeName { get; set; } = SfThemeResources.GetCommonThemeName();

        /// <summary>The hover colour of toolbar buttons under a light theme.</summary>
        private protected Color BorderBackgroundHover => CommonMethods.GetResourceColor("PdfViewerToolbarItemHoverColor", Color.FromArgb("#14000000"));
    }
}

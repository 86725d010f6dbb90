using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ToolbarIconWithDropDown
    {
        internal static readonly BindableProperty BorderBackgroundProperty =
            BindableProperty.Create(nameof(BorderBackground), typeof(Color), typeof(ToolbarIconWithDropDown), Colors.Transparent);

        private Label dropDown;

        private Grid grid;

        /// <summary>The background colour of the button; transparent shows the hover colour.</summary>
        internal Color BorderBackground
        {
            get => (Color)this.GetValue(BorderBackgroundProperty);
            set => this.SetValue(BorderBackgroundProperty, value);
        }

        internal Label IconLabel { get; set; }

        /// <summary>The name of the toolkit theme the button is styled for.</summary>
        internal string ControlThemeName { get; set; } = SfThemeResources.GetCommonThemeName();

        /// <summary>The hover colour of toolbar buttons.</summary>
        private Color BorderBackgroundHover => CommonMethods.GetResourceColor("PdfViewerToolbarItemHoverColor", Color.FromArgb("#14000000"));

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

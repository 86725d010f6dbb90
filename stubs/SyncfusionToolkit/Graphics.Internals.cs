// Stand-in for Syncfusion.Maui.Graphics.Internals: text elements and the font they describe.
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Graphics.Internals
{
    public interface ITextElement
    {
        string FontFamily { get; }

        double FontSize { get; }

        FontAttributes FontAttributes { get; }

        bool FontAutoScalingEnabled { get; }

        Font Font { get; }

        void OnFontAttributesChanged(FontAttributes oldValue, FontAttributes newValue);

        void OnFontChanged(Font oldValue, Font newValue);

        void OnFontFamilyChanged(string oldValue, string newValue);

        void OnFontSizeChanged(double oldValue, double newValue);

        void OnFontAutoScalingEnabledChanged(bool oldValue, bool newValue);
    }

    public static partial class TextElementExtensions
    {
        /// <summary>The font the element's family, size, attributes and scaling describe.</summary>
        public static Font ToFont(this ITextElement element) =>
            Font.OfSize(string.IsNullOrEmpty(element.FontFamily) ? null : element.FontFamily, element.FontSize, enableScaling: element.FontAutoScalingEnabled)
                .WithAttributes(element.FontAttributes);
    }
}

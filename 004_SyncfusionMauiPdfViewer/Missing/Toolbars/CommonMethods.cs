using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The fonts, icons, colours and view look-ups the toolbars and their drop-down lists share.
    /// </summary>
    internal static class CommonMethods
    {
        /// <summary>The colours of the theme keys when the app's resources do not give them: light, then dark.</summary>
        private static readonly Dictionary<string, (string Light, string Dark)> ThemeColors = new Dictionary<string, (string, string)>
        {
            [CalvaRo.dropdownListBackgroundColorResourceKey] = ("#FFFFFF", "#2B2930"),
            [CalvaRo.dropdownListTextColorResourceKey] = ("#1C1B1F", "#E6E1E5"),
            [CalvaRo.dropdownListHoverColorResourceKey] = ("#141C1B1F", "#14E6E1E5"),
            [CalvaRo.dropdownListPressedColorResourceKey] = ("#1F1C1B1F", "#1FE6E1E5"),
            [CalvaRo.pageSizeListViewTextColorResourceKey] = ("#1C1B1F", "#E6E1E5"),
            [CalvaRo.pageSizeListViewHoverColorResourceKey] = ("#141C1B1F", "#14E6E1E5"),
            [CalvaRo.pageSizeListViewPressedColorResourceKey] = ("#1F1C1B1F", "#1FE6E1E5"),
            [CalvaRo.pageViewListViewHoverColorResourceKey] = ("#141C1B1F", "#14E6E1E5"),
            [CalvaRo.FontTypeListViewTextColorResourceKey] = ("#1C1B1F", "#E6E1E5"),
            [CalvaRo.FontTypeListViewHoverColorResourceKey] = ("#141C1B1F", "#14E6E1E5"),
            [CalvaRo.FontTypeListViewPressedColorResourceKey] = ("#1F1C1B1F", "#1FE6E1E5"),
            [CalvaRo.colorPaletteBackgroundColorResourceKey] = ("#F7F2FB", "#2B2930"),
            [CalvaRo.colorPaletteTextColorResourceKey] = ("#1C1B1F", "#E6E1E5"),
            [CalvaRo.colorPaletteLineColorResourceKey] = ("#CAC4D0", "#49454F"),
            [CalvaRo.colorPaletteSliderActiveFillColorResourceKey] = ("#6750A4", "#D0BCFF"),
            [CalvaRo.colorPaletteSliderInActiveFillColorResourceKey] = ("#E7E0EC", "#49454F"),
            [CalvaRo.colorPaletteSliderThumbColorResourceKey] = ("#6750A4", "#D0BCFF"),
            [CalvaRo.colorPaletteSliderThumbOverlayColorResourceKey] = ("#1F6750A4", "#1FD0BCFF"),
        };

        /// <summary>The font the toolbar labels and their icon glyphs are drawn in.</summary>
        internal static string GetMediumFontFamily()
        {
            return Constants.s_microsoftMDL2Assets;
        }

        /// <summary>The glyph of the named icon in the icon font, or null for a name it does not know.</summary>
        internal static string GetPdfViewerIcon(string iconName)
        {
            return Icons.Resource.ResourceManager.GetString(iconName)!;
        }

        /// <summary>The stroke that marks the focused item under the None theme.</summary>
        internal static Brush GetStrokeForNoneTheme()
        {
            return new SolidColorBrush(GetResourceColor("PdfViewerNoneThemeStrokeColor", Colors.Black));
        }

        /// <summary>The colour the app's resources hold under the key, else the fallback.</summary>
        internal static Color GetResourceColor(string key, Color fallback)
        {
            return Application.Current?.Resources.TryGetValue(key, out var value) == true && value is Color color ? color : fallback;
        }

        /// <summary>The colour of the theme key: the app's resource of that key, else the theme's own colour.</summary>
        internal static Color GetThemeColor(string key, PdfTheme theme)
        {
            var colors = ThemeColors[key];
            return GetResourceColor(key, Color.FromArgb(theme == PdfTheme.Dark ? colors.Dark : colors.Light));
        }

        /// <summary>The first element under the root, depth first, that matches.</summary>
        internal static Element? FindDescendant(Element root, Func<Element, bool> match)
        {
            foreach (var child in ((IVisualTreeElement)root).GetVisualChildren().OfType<Element>())
            {
                if (match(child))
                {
                    return child;
                }

                var found = FindDescendant(child, match);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// The theme the toolbars' drop-down lists take their colours from.
    /// </summary>
    internal class PdfThemeManager
    {
        internal PdfTheme currentTheme = Application.Current?.RequestedTheme == AppTheme.Dark ? PdfTheme.Dark : PdfTheme.Light;

        /// <summary>Takes the theme of the name: a dark one when the name says so.</summary>
        internal void SetTheme(string themeName)
        {
            this.currentTheme = themeName.Contains("Dark", StringComparison.OrdinalIgnoreCase) ? PdfTheme.Dark : PdfTheme.Light;
        }
    }

    internal enum PdfTheme
    {
        Light,
        Dark,
    }

    /// <summary>
    /// The colours of the toolkit's default light theme.
    /// </summary>
    internal static class DefaultLightTheme
    {
        internal static readonly Color ToolbarButtonIconColor = Colors.Black;
    }

    /// <summary>
    /// Bindings that follow the app's theme.
    /// </summary>
    internal static class FontThemeHelper
    {
        /// <summary>
        /// A binding that gives the light value under a light app theme and the dark value under a
        /// dark one; without an app it binds on the element and gives the light value.
        /// </summary>
        internal static BindingBase AppearanceProperty(BindableObject element, Color light, Color dark)
        {
            return new Binding(nameof(Application.RequestedTheme), source: (object?)Application.Current ?? element, converter: new ThemeValueConverter(light, dark)) { FallbackValue = light };
        }

        private sealed class ThemeValueConverter : IValueConverter
        {
            private readonly Color light;

            private readonly Color dark;

            internal ThemeValueConverter(Color light, Color dark)
            {
                this.light = light;
                this.dark = dark;
            }

            public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
                => value is AppTheme.Dark ? this.dark : this.light;

            public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
                => value is Color color && color == this.dark ? AppTheme.Dark : AppTheme.Light;
        }
    }

    /// <summary>
    /// Gives a label the colour its binding brings, else the explicit colour of the parameter, else
    /// the fallback colour, else the colour the label has.
    /// </summary>
    internal class ColorToCultureInfoConverter : IValueConverter
    {
        private readonly Label label;

        private readonly object fallback;

        internal ColorToCultureInfoConverter(Label label, object fallback)
        {
            this.label = label;
            this.fallback = fallback;
        }

        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
            => value as Color ?? parameter as Color ?? this.fallback as Color ?? this.label.TextColor;

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
            => value;
    }

    /// <summary>
    /// Data templates of the drop-down lists, and icons of the icon font as images.
    /// </summary>
    internal static class DataTemplateHelper
    {
        /// <summary>A template whose views the template context builds for the key.</summary>
        internal static DataTemplate GetListViewTemplate(string key)
        {
            return new DataTemplate(() => TemplateContext.CreateView(key, FlowDirection.MatchParent));
        }

        /// <summary>The icon's glyph from the resources, drawn in the colour given as a hex string.</summary>
        internal static ImageSource GetIconWithOrgColor(ResourceManager resources, string iconName, string color)
        {
            return new FontImageSource
            {
                Glyph = resources.GetString(iconName),
                FontFamily = CommonMethods.GetMediumFontFamily(),
                Color = Color.FromArgb(color),
            };
        }
    }
}

namespace Syncfusion.Maui.PdfViewer.Icons
{
    /// <summary>
    /// The glyphs of the viewer's icons in the icon font, by icon name.
    /// </summary>
    internal static class Resource
    {
        internal static ResourceManager ResourceManager { get; } = new GlyphResourceManager();

        private sealed class GlyphResourceManager : ResourceManager
        {
            private static readonly Dictionary<string, string> Glyphs = new Dictionary<string, string>
            {
                ["ChevronDownIcon"] = "\uE70D",
                ["ExpandMorePdfViewerIcon"] = "\uE96E",
                ["MoreOptionIcon"] = "\uE712",
                ["CloseIcon"] = "\uE711",
                ["UndoIcon"] = "\uE7A7",
                ["RedoIcon"] = "\uE7A6",
                ["SelectIcon"] = "\uE8B3",
                ["EraserIcon"] = "\uE75C",
                ["ZoomInIcon"] = "\uE8A3",
                ["HighlightIcon"] = "\uE7E6",
                ["UnderlineIcon"] = "\uE8DC",
                ["StrikethroughIcon"] = "\uE8DE",
                ["SquigglyIcon"] = "\uE8D2",
                ["StickyNoteCommentIcon"] = "\uE90A",
                ["StickyNoteNoteIcon"] = "\uE70B",
                ["StickyNoteHelpIcon"] = "\uE897",
                ["StickyNoteInsertIcon"] = "\uE710",
                ["StickyNoteKeyIcon"] = "\uE192",
                ["StickyNoteNewParagraphIcon"] = "\uE8A5",
                ["StickyNoteParagraphIcon"] = "\uE8E4",
                ["StickyNoteNewIcon"] = "\uE8F4",
                ["StickyNoteRightArrowIcon"] = "\uE72A",
                ["StickyNoteUpArrowIcon"] = "\uE74A",
            };

            public override string? GetString(string name, CultureInfo? culture)
            {
                return Glyphs.TryGetValue(name, out var glyph) ? glyph : null;
            }
        }
    }
}

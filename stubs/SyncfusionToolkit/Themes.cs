// Stand-in for Syncfusion.Maui.Themes: the theme element interfaces, and the theme resources as
// the app's resource dictionaries hold them (no theme of the toolkit's own is shipped here, so a
// key the app does not define has no value).
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Themes
{
    public interface IThemeElement
    {
        void OnControlThemeChanged(string oldTheme, string newTheme);

        void OnCommonThemeChanged(string oldTheme, string newTheme);
    }

    public interface IParentThemeElement : IThemeElement
    {
    }

    public static partial class SfThemeResources
    {
        public const string SyncfusionTextBrushKey = "SyncfusionTextBrush";
        public const string SyncfusionDarkDarkBrushKey = "SyncfusionDarkDarkBrush";
        public const string SyncfusionPrimaryBrushKey = "SyncfusionPrimaryBrush";

        public static string GetCommonThemeName() => Application.Current?.RequestedTheme == Microsoft.Maui.ApplicationModel.AppTheme.Dark ? "MaterialDark" : "MaterialLight";
    }

    public static partial class StyleResourceHelper
    {
        public static bool IsTheme(string theme) => theme is "MaterialLight" or "MaterialDark";

        public static bool IsCustomTheme(string theme) => !string.IsNullOrEmpty(theme) && !IsTheme(theme);

        public static string GetCurrentTheme(BindableObject bindable) => SfThemeResources.GetCommonThemeName();

        /// <summary>The app's brush (or colour) resource of that key, or null.</summary>
        public static Brush GetResourceValue(string theme, string key) =>
            Application.Current?.Resources.TryGetValue(key, out var value) != true ? null
                : value as Brush ?? (value is Color color ? new SolidColorBrush(color) : null);
    }

    public static partial class BrushExtensions
    {
        public static Color ToColor(this Brush brush) => brush is SolidColorBrush solid ? solid.Color : null;
    }
}

// Stand-in for the toolkit's theme names (Syncfusion.Maui.Themes.ThemeManager) that the PDF
// viewer's dialogs compare the current theme with.
namespace Syncfusion.Maui.Themes
{
    public static partial class ThemeManager
    {
        public const string MaterialLight = "MaterialLight";

        public const string Material3Light = "Material3Light";
    }
}

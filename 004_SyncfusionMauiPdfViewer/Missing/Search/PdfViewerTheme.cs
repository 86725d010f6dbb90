namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The names of the themes the viewer's dialogs know.
    /// </summary>
    internal static class PdfViewerTheme
    {
        /// <summary>The viewer's own theme, light or dark as the app is.</summary>
        internal const string PdfViewerThemeKey = "Default";
        internal const string MaterialLightThemeKey = "MaterialLight";
        internal const string MaterialDarkThemeKey = "MaterialDark";
        internal const string Material3LightThemeKey = "Material3Light";
        internal const string Material3DarkThemeKey = "Material3Dark";
        internal const string FluentLightThemeKey = "FluentLight";
        internal const string FluentDarkThemeKey = "FluentDark";
    }
}

/*
 * Holds the search dialog's fixed label texts and its placeholder colours for the dark and light
 * themes.
 */
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The texts and colors of the search dialog.
    /// </summary>
    internal static class PdfViewerTextSearchDialogResources
    {
        internal const string MatchCase = "Match case";

        internal const string SearchPlaceholder = "Search text";

        /// <summary>
        /// Color.FromArgb reads the alpha first, so 0x99 (153 of 255) makes this white about 60
        /// percent opaque.
        /// </summary>
        internal static readonly Color DarkTextSearchPlaceholderColor = Color.FromArgb("#99FFFFFF");

        internal static readonly Color LightTextSearchPlaceholderColor = Color.FromArgb("#99000000");
    }
}

using System.Collections.Generic;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The viewer's texts and values by resource name: the application's resource of that name
    /// when it has one, else the viewer's own.
    /// </summary>
    internal static class PdfViewerResources
    {
        static readonly Dictionary<string, string> texts = new Dictionary<string, string>
        {
            [Constants.PageNoOutOfRange] = "Invalid page number.",
        };

        static readonly Dictionary<string, object> values = new Dictionary<string, object>
        {
            ["BottomSheetHeaderTextColor"] = Color.FromArgb("#DE000000"),
        };

        /// <summary>
        /// The text of the name; a name with no text is its own text.
        /// </summary>
        internal static string GetString(string name)
        {
            if (Application.Current?.Resources.TryGetValue(name, out var value) == true && value is string text)
            {
                return text;
            }

            return texts.TryGetValue(name, out var ownText) ? ownText : name;
        }

        /// <summary>
        /// The value of the name, or null when neither the application nor the viewer has one.
        /// </summary>
        internal static object? GetValue(string name)
        {
            if (Application.Current?.Resources.TryGetValue(name, out var value) == true)
            {
                return value;
            }

            return values.TryGetValue(name, out var ownValue) ? ownValue : null;
        }
    }
}

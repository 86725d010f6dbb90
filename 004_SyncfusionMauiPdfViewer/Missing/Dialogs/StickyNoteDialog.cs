using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class StickyNoteDialog
    {
        /// <summary>
        /// The theme's style of that key, or null.
        /// </summary>
        static Style? GetStyle(string key) => DynamicResourceExt.GetStyle(key);
    }
}

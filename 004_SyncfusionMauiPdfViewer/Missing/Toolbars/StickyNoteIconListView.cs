using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.ListView;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class StickyNoteIconListView
    {
        private PdfViewerBase pdfViewerBase;

        /// <summary>The colour of the theme key under the viewer's current theme.</summary>
        private Color SetDynamicColor(string key) => CommonMethods.GetThemeColor(key, this.pdfViewerBase.PdfViewer.ThemeManager.currentTheme);

        /// <summary>Takes the theme of the name and restyles the list with it.</summary>
        private void SetAppTheme(string themeName)
        {
            this.pdfViewerBase.PdfViewer.ThemeManager.SetTheme(themeName);
            this.ApplyDynamicStyles();
        }

        /// <summary>The text colour of the theme key under the viewer's current theme.</summary>
        private Color GetTextColor(string key) => this.SetDynamicColor(key);

        /// <summary>Stops the list from answering taps.</summary>
        internal void DisposeItem()
        {
            ((SfListView)this.Content).ItemTapped -= this.SfListView_ItemTapped;
        }

        /// <summary>The resource name of the toolbar icon of the sticky note icon's name.</summary>
        private static string FromString(string iconName)
        {
            return "StickyNote" + Enum.Parse<StickyNoteIcon>(iconName) + "Icon";
        }
    }
}

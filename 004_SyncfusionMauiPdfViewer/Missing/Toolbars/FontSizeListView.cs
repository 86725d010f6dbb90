using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.ListView;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class FontSizeListView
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

        /// <summary>Selects the size the font box shows.</summary>
        private void SetHighlight()
        {
            var fontBox = (Border)this.pdfViewerBase.PdfViewer.FindChild("FontBoxItem")!;
            ((SfListView)this.Content).SelectedItem = ((Label)fontBox.Content).Text;
        }
    }
}

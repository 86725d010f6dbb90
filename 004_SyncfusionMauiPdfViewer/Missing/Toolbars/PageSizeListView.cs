using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.ListView;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class PageSizeListView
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

        /// <summary>Selects the choice of the viewer's zoom mode.</summary>
        private void SetHighlight()
        {
            var key = this.pdfViewerBase.ZoomMode switch
            {
                ZoomMode.FitToPage => "FitPage",
                ZoomMode.FitToWidth => "FitWidth",
                _ => "ActualSize",
            };
            ((SfListView)this.Content).SelectedItem = this.pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent(key);
        }
    }
}

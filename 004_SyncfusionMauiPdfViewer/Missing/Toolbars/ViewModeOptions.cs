using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.ListView;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ViewModeOptions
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

        /// <summary>Selects the choice of the viewer's page layout mode.</summary>
        private void SetHighlight()
        {
            var key = this.pdfViewerBase.PageViewMode == PageLayoutMode.Single ? "VerticalPageLayout" : "ContinuousPageLayout";
            ((SfListView)this.Content).SelectedItem = this.pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent(key);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.ListView;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class StampListView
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

        private StampType stampType;

        private StampsData stampsData;

        /// <summary>The stamps the menu offers, by their localized text.</summary>
        private static readonly string[] StampNames = { "Approved", "Confidential", "AsIs" };

        /// <summary>Fills the menu with the localized text of each stamp it offers.</summary>
        private void UpdateStampMenu()
        {
            this.stampIcons.Clear();
            this.stampIcons.AddRange(StampNames.Select(name => this.pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent(name)));
            if (this.Content is SfListView listView)
            {
                listView.ItemsSource = null;
                listView.ItemsSource = this.stampIcons;
            }
        }
    }
}

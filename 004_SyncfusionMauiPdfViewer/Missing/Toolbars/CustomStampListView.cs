using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.ListView;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class CustomStampListView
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

        private StandardStamps customStampData;

        private bool customStamp;

        /// <summary>Fills the menu with the viewer's custom stamps.</summary>
        private void UpdateCustomStampMenu()
        {
            var stamps = this.viewer.StampSettings.StampCustomItemsSource;
            this.customStampIcons.Clear();

            foreach (var stamp in stamps)
            {
                this.customStampIcons.Add(new CustomStampDataModel() { CustomStampType = stamp.Type, ThumbnailImage = stamp.ThumbnailImage });
            }
        }
    }
}

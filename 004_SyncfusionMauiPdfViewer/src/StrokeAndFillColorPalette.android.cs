using System.ComponentModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Controls.Compatibility;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.PdfViewer;
using Syncfusion.Maui.TabView;
using Syncfusion.Maui.Sliders;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class StrokeAndFillColorPalette : ContentView, INotifyPropertyChanged, IThemeElement
    {
        #region Properties

        /// <summary>
        /// Gets or sets the selected opacity of the slider in the color palette.
        /// </summary>
#pragma warning disable CA1030
        public float SelectedSliderOpacity { set; internal get; } = 100;

#pragma warning restore CA1030

        /// <summary>
        /// A property that sets the background color for the stroke and fill color palette.
        /// </summary>
        internal Color StrokeAndFillColorPaletteBackgroundColor
        {
            // Write-only: there is no getter, so the current colour cannot be read back through
            // this property.
            set
            {
            }
        }

        /// <summary>
        /// A property that sets the text color for the stroke and fill color palette.
        /// </summary>
        internal Color StrokeAndFillColorPaletteTextColor
        {
            set
            {
            }
        }

        /// <summary>
        /// A property that sets the line color for the stroke and fill color palette.
        /// </summary>
        internal Color StrokeAndFillColorPaletteLineColor
        {
            set
            {
            }
        }

        /// <summary>
        /// A property that sets the active track fill color for the stroke and fill color palette slider.
        /// </summary>
        internal Color StrokeAndFillColorPaletteSliderTrackStyleActiveFillColor
        {
            set
            {
            }
        }

        /// <summary>
        /// A property that sets the slider trackbar color for the stroke and fill color palette.
        /// </summary>
        internal Color StrokeAndFillColorPaletteSliderTrackStyleInActiveFillColor
        {
            set
            {
            }
        }

        /// <summary>
        /// A property that sets the thumb color for the stroke and fill color palette slider.
        /// </summary>
        internal Color StrokeAndFillColorPaletteSliderThumbStyleColor
        {
            set
            {
            }
        }

        /// <summary>
        /// A property that sets the thumb overlay color for the stroke and fill color palette slider.
        /// </summary>
        internal Color StrokeAndFillColorPaletteSliderThumbOverlayStyleColor
        {
            set
            {
            }
        }

        /// <summary>
        /// A property that sets the unselected text color for the stroke and fill color palette tabview.
        /// </summary>
        internal Color StrokeAndFillColorPaletteTabViewHeaderTextColor
        {
            set
            {
            }
        }

        /// <summary>
        /// A property that sets the selected text color for the stroke and fill color palette tabview.
        /// </summary>
        internal Color StrokeAndFillColorPaletteSelectedTabViewHeaderTextColor
        {
            set
            {
            }
        }

        /// <summary>
        ///  Method that applies dynamic styles for the stroke and fill color palette based on the theme.
        /// </summary>
        private void ApplyDynamicStyles()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Method to handle the control theme changed event.
        /// </summary>
        /// <param name="oldTheme">The oldtheme.</param>
        /// <param name="newTheme">The newtheme.</param>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
        }

        /// <summary>
        /// Method to handle the common theme changed event.
        /// </summary>
        /// <param name="oldTheme">The oldtheme.</param>
        /// <param name="newTheme">The newtheme.</param>
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
        }

        #endregion
    }
}

/*
 * Builds the iOS color and opacity picker for annotations: three shade grids, a recent-colors
 * grid, a rectangle grid of colors in use, and an opacity slider. The constructor sets the shared
 * viewer base first, because InitializeComponent reads its recently used colors, its used-color
 * collection and its selected color. ChooseColor and the color command set currentColor and clear
 * afterOpacityChanged. The slider stores opacity as a fraction from 0.1 to 1. CurrentSelectedColor
 * then combines color and opacity into the viewer's selected color and moves that color to the
 * front of the used-colors collection. Theme changes re-read every palette color through
 * ApplyDynamicStyles.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ColorPalette : ContentView, INotifyPropertyChanged, IThemeElement
    {
        #region Properties
        /// <summary>
        /// Takes a 0 to 1 fraction and scales it to the slider's percent range, so 0.5 places the
        /// thumb at 50.
        /// </summary>
        public float SelectedOpacity { set { this.paletteSlider.Value = value * 100; } }
        /// <summary>
        /// These are write-only theme hooks: each setter pushes one color straight onto a child
        /// control, and ApplyDynamicStyles assigns all of them together.
        /// </summary>
        internal Color ColorPaletteBackgroundColor{ set{ SetColors(value);} }
        internal Color ColorPaletteTextColor{set{this.colorLabel.TextColor = value;}}
        internal Color ColorPaletteLineColor { set{this.lineView.BackgroundColor = value;}}
        internal Color ColorPaletteSliderTrackStyleActiveFillColor { set { this.paletteSlider.TrackStyle.ActiveFill = value; } }
        internal Color ColorPaletteSliderTrackStyleInActiveFillColor { set{ this.paletteSlider.TrackStyle.InActiveFill = value; } }
        internal Color ColorPaletteSliderThumbStyleColor { set{this.paletteSlider.ThumbStyle.Color = value; } }
        internal Color ColorPaletteSliderThumbOverlayStyleColor { set{this.paletteSlider.ThumbOverlayStyle.ThumbOverlayColor = value; } }

        #endregion
        #region Constructor
        internal ColorPalette(CalvaRo pdfviewer)
        {
            // Must come before InitializeComponent, which reads recentlyUsedColors,
            // CurrentUsedColorCollection and currentSelectedColor from the base.
            this.pdfViewerBase = pdfviewer.pdfViewerBase;
            InitializeComponent();
            // A ThemeManager property change raised on this view re-applies the theme colors.
            this.PropertyChanged += ColorPalette_PropertyChanged;
            // Runs after InitializeComponent, so the slider already exists and has its
            // ValueChanged handler attached.
            this.SetSliderValues();
            ApplyDynamicStyles();
        }
        #endregion
        #region Private Methods        
        /// <summary>
        /// Copies the viewer's recent colors into a new list that the recent grid and the rectangle
        /// grid share. When the viewer has no used-color collection, it falls back to a one-item
        /// collection holding the current selected color. Each grid gets a reference back to this
        /// palette.
        /// </summary>
        void InitializeComponent()
        {
            List<Color> recentColorslist = new List<Color>();
            foreach (var color in this.pdfViewerBase.recentlyUsedColors)
            {
                recentColorslist.Add(color);
            }
            this.colorGrid1.ItemsSource = GetDarkShadesOfColor();
            this.colorGrid2.ItemsSource = GetNormalShadesOfColor();
            this.colorGrid3.ItemsSource = GetLightShadesOfColor();
            this.recentColorGrid.ItemsSource = recentColorslist;
            this.colorRectangleGrid.ItemSource = this.pdfViewerBase.CurrentUsedColorCollection;
            this.colorRectangleGrid.recentlyUsedColorCollection = recentColorslist;
            if (this.colorRectangleGrid.ItemSource == null)
                this.colorRectangleGrid.ItemSource = new ObservableCollection<Color>() { this.pdfViewerBase.currentSelectedColor };                       
            this.paletteSlider.ThumbStyle.Shape = ThumbShape.Circle;
            this.paletteSlider.TrackStyle.Shape = TrackShape.Square;
            this.paletteSlider.ThumbOverlayStyle.ThumbOverlayShape = ThumbShape.Circle;
            this.opacityCommand = new Command(OnOpacityCommand);
            this.colorCommand = new Command(OnColorCommand);
            this.paletteSlider.ValueChanged += OpacitySliderChanged;
            this.colorGrid1.ColorPalette = this;
            this.colorGrid2.ColorPalette = this;
            this.colorGrid3.ColorPalette = this;
            this.recentColorGrid.ColorPalette = this;
        }
        private void ColorPalette_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ThemeManager")
            {
                ApplyDynamicStyles();
            }
        }

        internal void SetSliderValues()
        {
            // Minimum 10 and Maximum 100 become opacities 0.1 to 1 once OpacitySliderChanged
            // divides by 100, so the slider cannot produce zero opacity.
            this.paletteSlider.Minimum = 10;
            this.paletteSlider.Maximum = 100;
            this.paletteSlider.Interval = 10;
            this.paletteSlider.StepFrequency = 0.1;
        }
        /// <summary>
        /// Opacity Command method
        /// </summary>
        /// <param name="parameter"></param>
        private void OnOpacityCommand(object parameter)
        {
            var opacity = Convert.ToDouble(parameter);
            this.paletteSlider.Value = opacity;
        }

        /// <summary>
        /// Color Command method
        /// </summary>
        /// <param name="parameter"></param>
        private void OnColorCommand(object parameter)
        {
            // The parameter must be a Color, or the cast throws. Clearing afterOpacityChanged
            // marks the latest choice as a color rather than an opacity.
            var color = (Color)parameter;
            this.currentColor = color;
            this.afterOpacityChanged = false;
        }
        private void CurrentSelectedColor()
        {
            // A color with all four channels zero counts as no choice, and the viewer's selection
            // is left untouched.
            if (this.currentColor != Color.FromRgba(0, 0, 0, 0))
            {                
                // Rebuilds the chosen color with the slider opacity as its alpha; for example, red
                // with opacity 0.4 becomes red at 40 percent alpha.
                var hslColor = HslColor.FromColor(this.currentColor );             
                hslColor.Alpha = this.opacity;                 
                this.pdfViewerBase.currentSelectedColor = hslColor.ToColor();               
                // Keeps the collection most-recent-first. An existing entry is moved to index 0
                // and a new one is inserted there, so this path adds no duplicate.
                if (this.pdfViewerBase.CurrentUsedColorCollection.Contains(this.pdfViewerBase.CurrentSelectedColor))
                {
                    this.pdfViewerBase.CurrentUsedColorCollection.Move(this.pdfViewerBase.CurrentUsedColorCollection.IndexOf(this.pdfViewerBase.CurrentSelectedColor), 0);
                }
                else
                {
                   this.pdfViewerBase.CurrentUsedColorCollection.Insert(0, this.pdfViewerBase.currentSelectedColor);
                }
                // The rectangle grid is flagged as picked and notified of ItemSource, then handed
                // the updated collection.
                this.colorRectangleGrid.ColorPicked = true;
                this.colorRectangleGrid.RaisePropertyChanged("ItemSource");
                this.colorRectangleGrid.ItemSource = this.pdfViewerBase.CurrentUsedColorCollection;
                
            }
        }

        /// <summary>
        /// Select Color method
        /// </summary>
        /// <param name="color"></param>
        /// <param name="grid"></param>
        private void ChooseColor(Color color,ColorGrid grid)
        {
            // A null grid is allowed; otherwise the given grid's selection is cleared before the
            // new color is recorded.
            if (grid != null)
                grid.unSelectColor();          
            this.currentColor = color;
            this.afterOpacityChanged = false;   
            // For white under the light theme or black under the dark theme, the divider line is
            // reset from the palette line resource; other colors leave it as it is.
            if ((this.currentColor == Colors.White && this.pdfViewerBase.PdfViewer.ThemeManager.currentTheme == PdfTheme.Light) ||
                (this.currentColor == Colors.Black && this.pdfViewerBase.PdfViewer.ThemeManager.currentTheme == PdfTheme.Dark))
            {
                this.lineView.BackgroundColor = SetDynamicColor(CalvaRo.colorPaletteLineColorResourceKey);
            } 
        }       
        private void OpacitySliderChanged(object sender, EventArgs e)
        {
            // A slider value of 70 gives an opacity of 0.7.
            this.opacity = (float)this.paletteSlider.Value/ 100;
            this.afterOpacityChanged = true;
            // When the current and recent colors share the same alpha, the recent color becomes
            // current unless isClickColor is set. In that case the flag is consumed instead.
            // Either way, afterOpacityChanged is cleared again.
            if (HslColor.FromColor(this.currentColor).Alpha == HslColor.FromColor(this.recentColor).Alpha)
            {
                if (!this.isClickColor)
                {
                    this.currentColor = this.recentColor;
                }
                else
                {
                    this.isClickColor = false;                    
                }
                this.afterOpacityChanged = false;
            }
            
            this.lineView.BackgroundColor = SetDynamicColor(CalvaRo.colorPaletteLineColorResourceKey);
        }
        #endregion

        /// <summary>
        /// Resolves every palette color from its theme resource key and routes each through the
        /// setters above. It is called at construction, on ThemeManager changes and from both theme
        /// callbacks.
        /// </summary>
        private void ApplyDynamicStyles()
        {
            ColorPaletteBackgroundColor = SetDynamicColor(CalvaRo.colorPaletteBackgroundColorResourceKey);
            ColorPaletteTextColor = SetDynamicColor(CalvaRo.colorPaletteTextColorResourceKey);
            ColorPaletteLineColor = SetDynamicColor(CalvaRo.colorPaletteLineColorResourceKey);
            ColorPaletteSliderTrackStyleActiveFillColor = SetDynamicColor(CalvaRo.colorPaletteSliderActiveFillColorResourceKey);
            ColorPaletteSliderTrackStyleInActiveFillColor = SetDynamicColor(CalvaRo.colorPaletteSliderInActiveFillColorResourceKey);
            ColorPaletteSliderThumbStyleColor = SetDynamicColor(CalvaRo.colorPaletteSliderThumbColorResourceKey);
            ColorPaletteSliderThumbOverlayStyleColor = SetDynamicColor(CalvaRo.colorPaletteSliderThumbOverlayColorResourceKey);
        }

        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            ApplyDynamicStyles();
        }

        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            ApplyDynamicStyles();
        }
    }
}

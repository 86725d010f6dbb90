using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Sliders;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ColorPalette
    {
        /// <summary>The colours of the palette's middle row; the other rows are their dark and light shades.</summary>
        internal static readonly string[] PaletteColors = { "#E3504F", "#F7A43B", "#F7D743", "#4CAF50", "#2196F3", "#673AB7", "#9E9E9E" };

        private readonly ColorSwatchGrid colorGrid1 = new ColorSwatchGrid();

        private readonly ColorSwatchGrid colorGrid2 = new ColorSwatchGrid();

        private readonly ColorSwatchGrid colorGrid3 = new ColorSwatchGrid();

        private readonly ColorSwatchGrid recentColorGrid = new ColorSwatchGrid();

        private readonly ColorRectangleGrid colorRectangleGrid = new ColorRectangleGrid();

        private readonly SfSlider paletteSlider = new SfSlider();

        private readonly Label colorLabel = new Label() { Margin = new Thickness(12, 8, 12, 0) };

        private readonly BoxView lineView = new BoxView() { HeightRequest = 1 };

        private PdfViewerBase pdfViewerBase;

        private Command opacityCommand;

        private Command colorCommand;

        /// <summary>The colour chosen last; fully transparent until one is chosen.</summary>
        private Color currentColor = Color.FromRgba(0, 0, 0, 0);

        /// <summary>The colour tapped last.</summary>
        private Color recentColor = Color.FromRgba(0, 0, 0, 0);

        /// <summary>The slider's opacity, as a fraction.</summary>
        private float opacity = 1;

        private bool afterOpacityChanged;

        private bool isClickColor;

        /// <summary>The colour of the theme key under the viewer's current theme.</summary>
        private Color SetDynamicColor(string key) => CommonMethods.GetThemeColor(key, this.pdfViewerBase.PdfViewer.ThemeManager.currentTheme);

        /// <summary>A swatch was tapped: its colour, at the slider's opacity, becomes the selected colour.</summary>
        internal void OnSwatchTapped(Color color)
        {
            this.isClickColor = true;
            this.recentColor = color;
            this.colorCommand.Execute(color);
            this.pdfViewerBase.recentlyUsedColors.Remove(color);
            this.pdfViewerBase.recentlyUsedColors.Insert(0, color);
            this.CurrentSelectedColor();
        }

        /// <summary>The palette's parts are laid out once it is placed in a view.</summary>
        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (this.Content == null)
            {
                this.colorLabel.Text = this.pdfViewerBase.LocalizationResourceAccessor.GetLocalizedContent("Opacity");
                this.Content = new VerticalStackLayout()
                {
                    this.colorGrid1, this.colorGrid2, this.colorGrid3, this.recentColorGrid, this.lineView, this.colorRectangleGrid, this.colorLabel, this.paletteSlider,
                };
            }
        }

        /// <summary>The palette and its swatch rows take the background colour.</summary>
        private void SetColors(Color backgroundColor)
        {
            this.BackgroundColor = backgroundColor;
            foreach (var grid in new View[] { this.colorGrid1, this.colorGrid2, this.colorGrid3, this.recentColorGrid, this.colorRectangleGrid })
            {
                grid.BackgroundColor = backgroundColor;
            }
        }

        private List<Color> GetNormalShadesOfColor()
        {
            return PaletteColors.Select(Color.FromArgb).ToList();
        }

        /// <summary>The palette's colours at six tenths of their lightness.</summary>
        private List<Color> GetDarkShadesOfColor()
        {
            return this.GetNormalShadesOfColor().Select(color => color.WithLuminosity(color.GetLuminosity() * 0.6f)).ToList();
        }

        /// <summary>The palette's colours half way to white.</summary>
        private List<Color> GetLightShadesOfColor()
        {
            return this.GetNormalShadesOfColor().Select(color => color.WithLuminosity(color.GetLuminosity() + ((1 - color.GetLuminosity()) * 0.5f))).ToList();
        }
    }

    /// <summary>
    /// A row of colour swatches; tapping one hands its colour to the palette.
    /// </summary>
    internal class ColorSwatchGrid : HorizontalStackLayout
    {
        private IEnumerable<Color>? itemsSource;

        internal ColorSwatchGrid()
        {
            this.Spacing = 8;
            this.Padding = new Thickness(12, 6);
        }

        internal ColorPalette? ColorPalette { get; set; }

        internal IEnumerable<Color>? ItemsSource
        {
            get => this.itemsSource;
            set
            {
                this.itemsSource = value;
                this.Clear();
                foreach (var color in value ?? Enumerable.Empty<Color>())
                {
                    var swatch = new Ellipse() { Fill = color, WidthRequest = 24, HeightRequest = 24 };
                    swatch.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => this.ColorPalette?.OnSwatchTapped(color)) });
                    this.Add(swatch);
                }
            }
        }
    }

    /// <summary>
    /// The colours used, as rectangles, newest first, then the recently used ones not among them;
    /// after a colour is picked the first one is outlined.
    /// </summary>
    internal class ColorRectangleGrid : HorizontalStackLayout
    {
        private ObservableCollection<Color>? itemSource;

        internal List<Color> recentlyUsedColorCollection = new List<Color>();

        internal ColorRectangleGrid()
        {
            this.Spacing = 4;
            this.Padding = new Thickness(12, 6);
        }

        /// <summary>True when a colour was just picked: the next refresh outlines it.</summary>
        internal bool ColorPicked { get; set; }

        internal ObservableCollection<Color>? ItemSource
        {
            get => this.itemSource;
            set
            {
                this.itemSource = value;
                this.Refresh();
            }
        }

        internal void RaisePropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(propertyName);
        }

        protected override void OnPropertyChanged(string? propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(this.ItemSource))
            {
                this.Refresh();
            }
        }

        private void Refresh()
        {
            this.Clear();
            var colors = (this.itemSource ?? Enumerable.Empty<Color>()).ToList();
            colors.AddRange(this.recentlyUsedColorCollection.Where(color => !colors.Contains(color)));
            foreach (var color in colors)
            {
                this.Add(new Rectangle() { Fill = color, WidthRequest = 32, HeightRequest = 20, StrokeThickness = 2 });
            }

            if (this.ColorPicked && this.Count > 0)
            {
                ((Rectangle)this[0]).Stroke = Colors.Gray;
                this.ColorPicked = false;
            }
        }
    }
}

/*
 * Holds one circular color swatch: a 33x33 frame with an inner frame, under a dashed 37x37 ellipse
 * that marks the selection. Tapping the swatch clears the text selection and applies the swatch
 * color through the annotation module. Theme changes refresh the viewer colors and the ellipse
 * stroke from application resources.
 */
using System;
using Microsoft.Maui.Controls.Shapes;
using Shape = Microsoft.Maui.Controls.Shapes.Shape;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ColorGrid : Grid,Syncfusion.Maui.Themes.IThemeElement
    {
        internal Microsoft.Maui.Controls.Frame CircleFrame;
        internal Microsoft.Maui.Controls.Shapes.Ellipse SelectedColorButtonHighlight;
        internal Microsoft.Maui.Controls.Frame PreButton;
        private static readonly BindableProperty ColorPaletteSelectedButtonStrokeColorProperty = BindableProperty.Create(nameof(ColorPaletteSelectedButtonStrokeColor), typeof(Color), typeof(ColorGrid));
        internal CalvaRo pdfViewer;
        
        internal Microsoft.Maui.Graphics.Color ColorPaletteSelectedButtonStrokeColor
        {
            set
            {   
                SetValue(ColorPaletteSelectedButtonStrokeColorProperty, value);
            }
        }

        internal ColorGrid(CalvaRo pdfviewer)
        {
            pdfViewer = pdfviewer;
            InitializeComponent();
        }

        /// <summary>
        /// Acts only while the swatch is visible. The previous selection's border is reset to grey,
        /// the swatch becomes the selection, and its background is sent as a hex string.
        /// </summary>
        void OnCircleButtonTapped(object sender, EventArgs e)
        {
            string fillColor;
            if (CircleFrame.IsVisible)
            {
                if (PreButton != null)
                    PreButton.BorderColor = Color.FromArgb("#E8E8E8");
                PreButton = CircleFrame;
                // The as cast yields null when the resource is missing or is not a
                // SolidColorBrush.
                SelectedColorButtonHighlight.Stroke = Application.Current.Resources["PDFAnnotationSelectedColor"] as SolidColorBrush;
                fillColor = CircleFrame.BackgroundColor.ToHex();
                pdfViewer.textSelectionModule?.ClearSelection();
                pdfViewer.annotationModule?.ApplyColor(fillColor);
            }
        }

        void ApplyDynamicStyles()
        {
            SelectedColorButtonHighlight.Stroke = Application.Current.Resources["PDFAnnotationSelectedColor"] as SolidColorBrush;
        }

        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            pdfViewer.SetThemeBasedColors(newTheme);
            ApplyDynamicStyles();
        }

        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            pdfViewer.SetThemeBasedColors(newTheme);
            ApplyDynamicStyles();
        }

        /// <summary>
        /// Both views share the grid's only cell, and the ellipse is added second so it draws over
        /// the frame. The inner frame is input-transparent so taps reach the outer frame's
        /// recognizer.
        /// </summary>
        private void InitializeComponent()
        {
            CircleFrame = new Microsoft.Maui.Controls.Frame()
            {
                WidthRequest = 33,
                HeightRequest = 33,
                CornerRadius = 30,
                Padding = 0,
                BackgroundColor = Microsoft.Maui.Graphics.Color.FromArgb("#E3504F"),
            };
            var CircleButton = new Microsoft.Maui.Controls.Frame()
            {
                InputTransparent = true,
                WidthRequest = 27,
                HeightRequest = 18,
                CornerRadius = 30,
                Padding = 0,
                BorderColor = Microsoft.Maui.Graphics.Color.FromArgb("#E8E8E8"),
                Margin = new Thickness(3, 3, 0, 0),
                BackgroundColor = Microsoft.Maui.Graphics.Color.FromArgb("#E3504F"),
            };
            CircleFrame.Content = CircleButton;
            var tapGestureCircle = new TapGestureRecognizer();
            tapGestureCircle.Tapped += OnCircleButtonTapped;
            CircleFrame.GestureRecognizers.Add(tapGestureCircle);
            
            SelectedColorButtonHighlight = new Ellipse()
            {
                BackgroundColor = Microsoft.Maui.Graphics.Colors.Transparent,
                WidthRequest = 37,
                HeightRequest = 37,
                StrokeDashArray = [3, 2],
                StrokeThickness = 1.5,
            };
            PreButton = CircleFrame;
            this.Add(CircleFrame);
            this.Add(SelectedColorButtonHighlight);
        }
    }
}

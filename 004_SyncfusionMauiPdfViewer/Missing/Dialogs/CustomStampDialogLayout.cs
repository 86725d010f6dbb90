using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.PdfViewer.Internal;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The custom stamp dialog's layout: a text box for the stamp's text, a preview of the stamp and
    /// the colours to make it in; and, in place of these, the view of a stamp chosen as an image.
    /// </summary>
    internal partial class CustomStampDialogLayout : ContentView
    {
        /// <summary>
        /// The colours a stamp can be made in.
        /// </summary>
        static readonly Color[] stampColors =
        {
            Color.FromArgb("#C72A2A"), Color.FromArgb("#2E7D32"), Color.FromArgb("#1F4FC2"), Color.FromArgb("#000000"),
        };

        readonly CustomizedEntry customEntry;

        readonly Label previewLabel;

        readonly Border previewBorder;

        Color selectedColor = stampColors[0];

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomStampDialogLayout"/> class for the
        /// viewer, which keeps it as its custom stamp dialog layout.
        /// </summary>
        internal CustomStampDialogLayout(CalvaRo pdfViewer)
        {
            pdfViewer.CustomStampDialogLayout = this;

            this.customEntry = new CustomizedEntry { Placeholder = "Stamp text", HeightRequest = 40 };
            this.customEntry.TextChanged += (sender, e) => this.previewLabel!.Text = e.NewTextValue;
            this.previewLabel = new Label
            {
                FontSize = 20,
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
            };
            this.previewBorder = new Border
            {
                Content = this.previewLabel,
                StrokeThickness = 2,
                HeightRequest = 60,
                StrokeShape = new RoundRectangle { CornerRadius = 8 },
            };

            this.stampColor = new Grid { ColumnSpacing = 12, HorizontalOptions = LayoutOptions.Center };
            this.selectedColorButtonHighlight = new Ellipse { WidthRequest = 34, HeightRequest = 34, StrokeThickness = 2, Stroke = Colors.Gray };
            for (int i = 0; i < stampColors.Length; i++)
            {
                var colorButton = new Ellipse { WidthRequest = 26, HeightRequest = 26, Fill = stampColors[i] };
                colorButton.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => this.SelectColor(colorButton)) });
                this.stampColor.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
                this.stampColor.Add(colorButton, i, 0);
            }

            this.stampColor.Add(this.selectedColorButtonHighlight, 0, 0);
            this.PreButton = (Ellipse)this.stampColor.Children[0];
            this.ApplyColor();

            this.layout = new StackLayout
            {
                Spacing = 16,
                Padding = new Thickness(16),
                Children = { this.previewBorder, this.customEntry, this.stampColor },
            };
            this.CustomStampDialogLayoutGrid = new Grid { Children = { this.layout } };
            this.CustomStampDialogLayoutGridSelected = new CustomStampSelectedView { IsVisible = false };
            this.Content = new Grid { Children = { this.CustomStampDialogLayoutGrid, this.CustomStampDialogLayoutGridSelected } };
        }

        /// <summary>
        /// Occurs when a custom stamp is made from the layout.
        /// </summary>
        internal event EventHandler<CustomStampEventArgs>? CustomStampCreated;

        /// <summary>
        /// Gets the view in which the stamp is made from text.
        /// </summary>
        internal Grid CustomStampDialogLayoutGrid { get; }

        /// <summary>
        /// Gets the view of a stamp chosen as an image, shown in place of the text view.
        /// </summary>
        internal CustomStampSelectedView CustomStampDialogLayoutGridSelected { get; }

        /// <summary>
        /// Gets the text of the stamp the layout shows.
        /// </summary>
        internal string CustomStampDialogLayoutSelectedItemName => this.customEntry.Text ?? string.Empty;

        /// <summary>
        /// Sets the text of the stamp.
        /// </summary>
        internal string CustomStampDialogLayoutCustomEntryText
        {
            set => this.customEntry.Text = value;
        }

        /// <summary>
        /// Sets the colour of the text typed in the text box.
        /// </summary>
        internal Color CustomStampDialogLayoutCustomEntryTextColor
        {
            set => this.customEntry.TextColor = value;
        }

        /// <summary>
        /// Sets the colour of the ring round the chosen colour.
        /// </summary>
        internal Color CustomStampDialogLayoutSelectedColorButtonHighlightColor
        {
            set => this.selectedColorButtonHighlight.Stroke = value;
        }

        /// <summary>
        /// Makes the stamp: the text in the chosen colour in a border of that colour, and raises
        /// CustomStampCreated with it.
        /// </summary>
        internal void CreateCustomStamp(string? stampText)
        {
            var label = new Label
            {
                Text = stampText,
                TextColor = this.selectedColor,
                FontSize = this.previewLabel.FontSize,
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
            };
            var stampView = new Border
            {
                Content = label,
                Stroke = this.selectedColor,
                StrokeThickness = this.previewBorder.StrokeThickness,
                StrokeShape = new RoundRectangle { CornerRadius = 8 },
                Padding = new Thickness(12, 4),
            };
            this.CustomStampCreated?.Invoke(this, new CustomStampEventArgs(stampView, label));
        }

        /// <summary>
        /// Binds the text box and the view to the theme's colours.
        /// </summary>
        internal void ApplyDynamicStyles()
        {
            this.customEntry.SetDynamicResource(Entry.TextColorProperty, nameof(PdfViewerThemeKeys.PdfViewerDialogEditBoxTextColor));
            this.customEntry.SetDynamicResource(VisualElement.BackgroundColorProperty, nameof(PdfViewerThemeKeys.PdfViewerDialogEditBoxBackground));
            this.SetDynamicResource(VisualElement.BackgroundColorProperty, nameof(PdfViewerThemeKeys.CustomStampDialogBackgroundColor));
        }

        /// <summary>
        /// The tapped colour becomes the stamp's colour, and the ring moves round it.
        /// </summary>
        void SelectColor(Ellipse colorButton)
        {
            this.PreButton = colorButton;
            this.selectedColor = ((SolidColorBrush)colorButton.Fill).Color;
            Grid.SetColumn(this.selectedColorButtonHighlight, Grid.GetColumn(colorButton));
            this.ApplyColor();
        }

        void ApplyColor()
        {
            this.previewLabel.TextColor = this.selectedColor;
            this.previewBorder.Stroke = this.selectedColor;
        }
    }

    /// <summary>
    /// The view of a stamp chosen as an image.
    /// </summary>
    internal class CustomStampSelectedView : Grid
    {
        internal CustomStampSelectedView()
        {
            this.Children.Add(this.CustomStampLayoutSelectedImage);
        }

        /// <summary>
        /// Gets the image of the chosen stamp.
        /// </summary>
        internal Image CustomStampLayoutSelectedImage { get; } = new Image { Aspect = Aspect.AspectFit, Margin = new Thickness(16) };
    }
}

using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// One stamp of the stamp dialog's lists: the stamp's image in a border; a custom stamp also
    /// shows its text under the image. The stamp is the view's binding context.
    /// </summary>
    internal class StampViewImage : ContentView
    {
        readonly StampImage image = new StampImage { Aspect = Aspect.AspectFit };

        readonly Label label = new Label { FontSize = 12, HorizontalTextAlignment = TextAlignment.Center };

        internal StampViewImage(CalvaRo pdfViewer, bool isCustomStamp)
        {
            this.image.HeightRequest = pdfViewer.IsDesktopPlatform() ? 60 : 48;
            this.label.IsVisible = isCustomStamp;
            this.Content = new Border
            {
                StrokeThickness = 1,
                StrokeShape = new RoundRectangle { CornerRadius = 4 },
                Padding = new Thickness(8),
                Content = new VerticalStackLayout { Spacing = 4, Children = { this.image, this.label } },
            };
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (this.BindingContext is StandardStamps stamp)
            {
                this.image.ImageStream = stamp.StampImageStream;
                this.label.Text = stamp.LabelText;
            }
        }
    }
}

using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Core.Annotations;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class PdfPageView
    {
        /// <summary>True once something on the page changed since it was drawn or saved.</summary>
        internal bool IsMarkAsDirty { get; set; }

        /// <summary>Lays the page out again and redraws the annotations on it.</summary>
        internal void Invalidate()
        {
            this.InvalidateMeasure();
            foreach (var view in this.GetVisualTreeDescendants().OfType<DrawableAnnotationView>())
            {
                view.InvalidateDrawable();
            }
        }

        /// <summary>
        /// Lays the links of the page over it, each as a link view that raises the link tap of the
        /// viewer's annotations; links drawn before are replaced.
        /// </summary>
        internal void DrawLinkViews()
        {
            foreach (var oldLink in this.Children.OfType<LinkView>().ToList())
            {
                this.Children.Remove(oldLink);
            }

            var size = this.loadedPage.Size;
            foreach (var link in this.loadedPage.GetLinks())
            {
                var linkView = new LinkView();
                if (link.Uri != null)
                {
                    linkView.Uri = link.Uri;
                }

                if (link.DestinationPageIndex >= 0)
                {
                    linkView.DestinationPageNumber = link.DestinationPageIndex + 1;
                }

                if (link.DestinationLocation is Syncfusion.Drawing.PointF location)
                {
                    linkView.Destination = new Point(location.X, location.Y);
                }

                // Proportional positions place a child at x * (page width - child width).
                var bounds = link.Bounds;
                double x = size.Width > bounds.Width ? bounds.X / (size.Width - bounds.Width) : 0;
                double y = size.Height > bounds.Height ? bounds.Y / (size.Height - bounds.Height) : 0;
                AbsoluteLayout.SetLayoutBounds(linkView, new Rect(x, y, bounds.Width / size.Width, bounds.Height / size.Height));
                AbsoluteLayout.SetLayoutFlags(linkView, AbsoluteLayoutFlags.All);
                linkView.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => this.GetViewer()?.AnnotationsLoader.OnLinkTapped(linkView)) });
                this.Children.Add(linkView);
            }
        }
    }

    /// <summary>
    /// An element on a page that takes taps, such as a link.
    /// </summary>
    internal partial class InteractiveElement : ContentView
    {
    }
}

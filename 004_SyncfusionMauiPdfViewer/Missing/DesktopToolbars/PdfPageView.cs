using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class PdfPageView
    {
        /// <summary>Draws the drawn views over the page again.</summary>
        internal void InvalidateDrawable()
        {
            foreach (var child in this.Children)
            {
                // Only drawable views are redrawn; other children are left as they are.
                if (child is SfDrawableView drawableView)
                {
                    drawableView.InvalidateDrawable();
                }
            }
        }
    }
}

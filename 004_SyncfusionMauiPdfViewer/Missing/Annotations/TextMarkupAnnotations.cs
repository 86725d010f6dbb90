using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class HighlightAnnotation : TextMarkupAnnotation
    {
        /// <summary>Sets the bounds to the rectangle round the text boxes.</summary>
        internal void SetBoundsFromChar(List<RectF> textBoundsCollection)
        {
            // An empty list gives a zero rectangle, since Min and Max throw on an empty sequence.
            // Boxes (10,20,30,5) and (40,22,15,6) give (10,20,45,8).
            this.bounds = textBoundsCollection.Count == 0
                ? RectF.Zero
                : new RectF(
                    textBoundsCollection.Min(r => r.Left),
                    textBoundsCollection.Min(r => r.Top),
                    textBoundsCollection.Max(r => r.Right) - textBoundsCollection.Min(r => r.Left),
                    textBoundsCollection.Max(r => r.Bottom) - textBoundsCollection.Min(r => r.Top));
        }
    }

    public partial class UnderlineAnnotation : TextMarkupAnnotation
    {
    }

    public partial class StrikeOutAnnotation : TextMarkupAnnotation
    {
    }

    public partial class SquigglyAnnotation : TextMarkupAnnotation
    {
    }
}

using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class CheckBoxWidget
    {
        /// <summary>
        /// This adds nothing to the base widget. The field, bounds and page index pass straight
        /// through.
        /// </summary>
        internal CheckBoxWidget(FormField field, RectF bounds, int pageIndex)
            : base(field, bounds, pageIndex)
        {
        }
    }
}

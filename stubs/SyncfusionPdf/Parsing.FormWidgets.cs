// Stands in for the Syncfusion PDF library's field flags and widget bounds (Syncfusion.Pdf.Parsing)
// that the viewer's form fields read: read-only state, and each widget's page, place and on-state.
using System.Collections.Generic;
using Syncfusion.Drawing;

namespace Syncfusion.Pdf.Parsing
{
    /// <summary>One widget of a field: its page (from 0), its bounds on the page as displayed, its on-state name.</summary>
    public class PdfLoadedWidget
    {
        internal PdfLoadedWidget(int pageIndex, RectangleF bounds, string value)
        {
            PageIndex = pageIndex;
            Bounds = bounds;
            Value = value;
        }

        public int PageIndex { get; }

        public RectangleF Bounds { get; }

        public string Value { get; }
    }

    /// <summary>The read-only flag and the widgets of form fields.</summary>
    public static class PdfLoadedFieldWidgets
    {
        /// <summary>True when the field's value may not be changed (field flag 1).</summary>
        public static bool IsReadOnly(this PdfLoadedField field) => (field.FieldFlags & 1) != 0;

        /// <summary>The field's widgets that stand on a page and have a rectangle.</summary>
        public static List<PdfLoadedWidget> GetWidgets(this PdfLoadedField field)
        {
            var widgets = new List<PdfLoadedWidget>();
            foreach (var widget in field.Widgets)
            {
                int index = field.Document.PageIndexOfAnnotation(widget);
                var rect = PdfObjects.Rectangle(PdfObjects.Get(widget, "/Rect"));
                if (index < 0 || rect == null)
                    continue;
                var (x, y, width, height) = field.Document.Pages[index].Geometry.ToDisplay(rect);
                widgets.Add(new PdfLoadedWidget(index, new RectangleF((float)x, (float)y, (float)width, (float)height), PdfLoadedField.OnState(widget)));
            }

            return widgets;
        }
    }
}

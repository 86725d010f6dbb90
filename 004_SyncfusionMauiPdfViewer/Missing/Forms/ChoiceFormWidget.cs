using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The widget of a combo box or list box field: whether its list of choices is open, and the
    /// list linked to it.
    /// </summary>
    internal class ChoiceFormWidget : FormWidget
    {
        internal ChoiceFormWidget(FormField field, RectF bounds, int pageIndex)
            : base(field, bounds, pageIndex)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether the combo box's list of choices is shown open.
        /// </summary>
        internal bool ShowOpenChoice { get; set; }

        /// <summary>
        /// Gets or sets the list linked to the widget, or null when none is.
        /// </summary>
        internal LinkedChoiceBounds? LinkedBounds { get; set; }
    }

    /// <summary>
    /// A list linked to a choice widget: the widget's bounds (Item1), the list's bounds (Item2),
    /// and whether the list is shown (Item3).
    /// </summary>
    internal sealed class LinkedChoiceBounds
    {
        internal RectF Item1;

        internal RectF Item2;

        internal bool Item3;
    }
}

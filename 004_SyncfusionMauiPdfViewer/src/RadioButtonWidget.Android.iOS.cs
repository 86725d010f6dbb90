using Microsoft.Maui.Graphics;
using Syncfusion.Pdf.Interactive;

namespace Syncfusion.Maui.PdfViewer
{
    internal class RadioButtonWidget : FormWidget
    {
        #region Fields

        readonly string valueRB;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RadioButtonWidget"/> class.
        /// </summary>
        /// <param name="field">The form field.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="value">The value of the radio button item.</param>
        internal RadioButtonWidget(FormField field, RectF bounds, int pageIndex, string value) : base(field, bounds, pageIndex)
        {
            // The item value is fixed at construction. It is what distinguishes this radio button
            // widget from others built over the same field.
            valueRB = value;
        }

        #endregion

        #region Properties

        internal string Value
        {
            get { return valueRB; }
        }

        #endregion
    }
}

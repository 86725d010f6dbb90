using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents widget properties of the  PDF form field.
    /// </summary>
    internal partial class FormWidget
    {
        #region Field

        /// <summary>
        /// Most setters below write straight through to the field. Two widgets over one field
        /// therefore overwrite each other's bounds and colors.
        /// </summary>
        FormField field;
        int pageIndex;
        float zoomFactor;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FormWidget"/> class.
        /// </summary>
        /// <param name="field">The PdfFormField.</param>
        /// <param name="bounds">The bounds.</param>
        /// <param name="pageIndex">Index of the page.</param>
        public FormWidget(FormField field, RectF bounds, int pageIndex)
        {
            // Field has to be assigned first. The Bounds setter writes to field.Bounds and would
            // dereference null if it ran earlier.
            this.Field = field;
            Bounds = bounds;
            PageIndex = pageIndex;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the field itself.
        /// </summary>
        internal FormField Field
        {
            get { return @field; }

            private set { @field = value; }
        }

        /// <summary>
        /// Gets or sets the bounds.
        /// </summary>
        /// <value>The bounds.</value>
        internal RectF Bounds
        {
            // There is no backing store here; the bounds live only on the field.
            set { @field.Bounds = value; }
        }

        /// <summary>
        /// Gets or sets the index of the page.
        /// </summary>
        /// <value>The index of the page.</value>
        internal int PageIndex
        {
            get { return pageIndex; }
            set { pageIndex = value; }
        }

        /// <summary>
        /// Gets or sets the width of the border.
        /// </summary>
        /// <value>The width of the border.</value>
        internal float BorderWidth
        {
            // Like the other appearance setters, this changes the shared field, not the widget.
            set { @field.BorderWidth = value; }
        }

        /// <summary>
        /// Gets or sets the color of the border.
        /// </summary>
        /// <value>The color of the border.</value>
        internal Color BorderColor
        {
            set { @field.BorderColor = value; }
        }

        /// <summary>
        /// Gets or sets the color of the back.
        /// </summary>
        /// <value>The color of the back.</value>
        internal Color BackColor
        {
            set { @field.BackColor = value; }
        }

        /// <summary>
        /// Gets or sets the color of the fore.
        /// </summary>
        /// <value>The color of the fore.</value>
        internal Color ForeColor
        {
            set { @field.ForeColor = value; }
        }

        #endregion
    }

}

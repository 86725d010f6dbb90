using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class FormListItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FormListItem"/> class, untitled and unchecked.
        /// </summary>
        internal FormListItem()
            : this(string.Empty, false)
        {
        }

        /// <summary>
        /// Gets or sets the value the item stands for in its field.
        /// </summary>
        public string? Value { get; set; }

        /// <summary>
        /// Gets or sets the background of the item's check box when unchecked.
        /// </summary>
        public Brush? CheckBoxNormalBackground { get; set; }

        /// <summary>
        /// Gets or sets the background of the item's check box when checked.
        /// </summary>
        public Brush? CheckBoxSelectionBackground { get; set; }

        /// <summary>
        /// Gets or sets the fill of the item's radio button when not selected.
        /// </summary>
        public Brush? RadioNormalFill { get; set; }

        /// <summary>
        /// Gets or sets the fill of the item's radio button when selected.
        /// </summary>
        public Brush? RadioSelectedFill { get; set; }

        /// <summary>
        /// Gets or sets the fill of the item's radio button under the pointer.
        /// </summary>
        public Brush? RadioHoverFill { get; set; }

        /// <summary>
        /// Gets or sets the border of the item's radio button while pressed.
        /// </summary>
        public Brush? RadioPressedBorderBrush { get; set; }
    }
}

using System.Collections.Generic;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class ComboBoxFormField
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBoxFormField"/> class over a combo box
        /// field of the document, with its items and selection.
        /// </summary>
        internal ComboBoxFormField(PdfLoadedField loadedField, int pageIndex)
            : base(loadedField, pageIndex)
        {
            this.Items = new List<string>();
            this.UpdateImportedValue();
        }

        /// <summary>
        /// Gets or sets the position of the selected item in <see cref="Items"/>, or -1 when none is
        /// selected. Setting a position outside the items clears the selection.
        /// </summary>
        internal int SelectedIndex
        {
            get => this.selectedItem == null ? -1 : this.Items.IndexOf(this.selectedItem);
            set => this.SelectedItem = value >= 0 && value < this.Items.Count ? this.Items[value] : null;
        }

        /// <summary>
        /// Gets or sets where the drop-down list of the items is shown.
        /// </summary>
        internal RectF ItemBounds { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the drop-down list was opened by a tap.
        /// </summary>
        internal bool IsTapped { get; set; }

        /// <summary>
        /// Gets or sets the alignment of the selected item's text in the box.
        /// </summary>
        internal PdfTextAlignment TextAlignment { get; set; }

        /// <summary>
        /// Selects the selected item in the document's field. Nothing is written when there is no
        /// selection or its value is not one of the items.
        /// </summary>
        private void UpdateChoiceField()
        {
            if (this.LoadedField is PdfLoadedComboBoxField loadedField && this.selectedItem != null)
            {
                int index = this.Items.IndexOf(this.selectedItem);
                if (index >= 0 && index != loadedField.SelectedIndex)
                {
                    loadedField.SelectedIndex = index;
                }
            }
        }
    }
}

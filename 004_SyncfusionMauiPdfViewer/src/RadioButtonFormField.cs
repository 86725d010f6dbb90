/*
 * Mirrors a radio button group's option values and selected value from its loaded PDF field.
 * UpdateImportedValue rebuilds Items and the selection, Save maps the selected value back to an
 * index, and Reset re-imports, dropping unsaved choices.
 */
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a radio button field in a form.
    /// </summary>
    public partial class RadioButtonFormField : FormField
    {
        private string selectedItem;

        /// <summary>
        /// Gets the items associated with the radio button field.
        /// </summary>
        public List<string> Items { get; internal set; }

        /// <summary>
        /// Sets the selected item in the radio button field.
        /// </summary>
        public string? SelectedItem
        {
            get => this.selectedItem;
            set
            {
                if (this.selectedItem != value)
                {
                    var previousSelectedItem = this.selectedItem;
                    this.selectedItem = value;
                    this.OnPropertyChanged(nameof(this.SelectedItem), previousSelectedItem, this.selectedItem);
                }
            }
        }

        internal override void UpdateImportedValue()
        {
            if (this.LoadedField is PdfLoadedRadioButtonListField loadedField)
            {
                // Creates a new list rather than clearing the old one, so a reference to Items
                // taken earlier keeps the old entries.
                this.Items = new List<string>();
                for (int i = 0; i < loadedField.Items.Count; i++)
                {
                    this.Items.Add(loadedField.Items[i].Value);
                }

                // A negative or too-large index, such as -1, clears the selection instead of
                // causing an index error.
                if (loadedField.SelectedIndex >= 0 && loadedField.SelectedIndex < loadedField.Items.Count)
                {
                    // Assigned to the backing field, so importing raises no PropertyChanged.
                    this.selectedItem = loadedField.Items[loadedField.SelectedIndex].Value;
                }
                else
                {
                    this.selectedItem = null;
                }
            }
        }

        internal override void Reset()
        {
            UpdateImportedValue();
        }

        internal override void Save()
        {
            if (this.LoadedField is PdfLoadedRadioButtonListField loadedField && this.Items != null && this.selectedItem != null)
            {
                // IndexOf returns the first equal value, so with duplicate option values the first
                // match is chosen; a value not in Items leaves the loaded field's selection as it
                // was.
                int index = this.Items.IndexOf(this.selectedItem);
                if (index >= 0)
                {
                    loadedField.SelectedIndex = index;
                }
            }
        }
    }
}

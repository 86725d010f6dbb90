/*
 * Keeps a check box's checked state in step with its loaded PDF field. UpdateImportedValue copies
 * the field's Checked flag in, Save writes it back, and Reset re-imports it, discarding unsaved
 * edits.
 */
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a check box field in a form.
    /// </summary>
    public partial class CheckboxFormField : FormField
    {
        bool isChecked;
        int checkedIndex;

        internal CheckBoxStyle Style { get; set; }

        internal bool IsMutuallyExclusive { get; }

        internal int CheckedIndex
        {
            set => this.checkedIndex = value;
        }

        /// <summary>
        /// Sets a value indicating whether the check box field is checked.
        /// </summary>
        public bool IsChecked
        {
            get => this.isChecked;
            set
            {
                // Raises a notification only on a real change, so setting the same value again
                // raises no PropertyChanged.
                if (this.isChecked != value)
                {
                    bool previous = this.isChecked;
                    this.isChecked = value;
                    this.OnPropertyChanged(nameof(this.IsChecked), previous, this.isChecked);
                }
            }
        }

        internal override void Reset()
        {
            UpdateImportedValue();
        }

        internal override void UpdateImportedValue()
        {
            if (this.LoadedField is PdfLoadedCheckBoxField loadedField)
            {
                // Assigns the backing field directly, so importing raises no PropertyChanged
                // event; a loaded field of another type leaves the state unchanged.
                this.isChecked = loadedField.Checked;
            }
        }

        internal override void Save()
        {
            if (this.LoadedField is PdfLoadedCheckBoxField loadedField)
            {
                loadedField.Checked = this.isChecked;
            }
        }
    }
}

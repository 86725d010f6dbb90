using System.Collections.Generic;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a combo box field in a form.
    /// </summary>
    public partial class ComboBoxFormField : FormField
    {
        #region Fields

        private string selectedItem;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the items associated with the combo box field.
        /// </summary>
        /// <value>A list of strings representing the items in the combo box field.</value>
        public List<string> Items { get; }

        /// <summary>
        /// Gets or sets the selected item in the combo box field.
        /// </summary>
        /// <value>
        /// A string representing the selected item in the combo box field, or null if no item is selected.
        /// </value>
        public string? SelectedItem
        {
            get => this.selectedItem;
            set
            {
                // Assigning the current value again does nothing, so no update or change
                // notification is raised.
                if (this.selectedItem != value)
                {

                    var previousSelectedItems = this.selectedItem;
                    this.selectedItem = value;
                    // The new value is pushed to the document field before the change event fires.
                    UpdateChoiceField();
                    
                    // Clearing the selection also sets the loaded field to no selection (index
                    // -1), after default appearance is turned off on its form.
                    if(value == null && this.LoadedField is PdfLoadedComboBoxField field)
                    {
                        @field.Form.SetDefaultAppearance(false);
                        @field.SelectedIndex = -1;
                    }
                    this.OnPropertyChanged(nameof(this.SelectedItem), previousSelectedItems, this.SelectedItem);
                }   
            }
        }

        #endregion

        #region Internal Methods

        internal override void UpdateImportedValue()
        {
            if (this.LoadedField is PdfLoadedComboBoxField loadedField)
            {
                // The list is rebuilt from the document and replaces any earlier items.
                this.Items.Clear();
                for (int i = 0; i < loadedField.Items.Count; i++)
                {
                    this.Items.Add(loadedField.Items[i].Value);
                }

                // An out-of-range index, such as -1 for no selection, leaves the current selection
                // as it was. The backing field is set directly, so loading raises no change event.
                if (loadedField.SelectedIndex >= 0 && loadedField.SelectedIndex < loadedField.Items.Count)
                {
                    this.selectedItem = loadedField.Items[loadedField.SelectedIndex].Value;
                }
            }
        }

        internal override void Reset()
        {
            UpdateImportedValue();
            if (this.LoadedField is PdfLoadedComboBoxField loadedField && (loadedField.SelectedIndex < 0 || loadedField.SelectedIndex >= loadedField.Items.Count))
            {
                this.SelectedItem = null;
            }
            // Only the first widget is considered, and only if it is a choice widget.
            ChoiceFormWidget? widget = this.FormWidgets.FirstOrDefault() as ChoiceFormWidget;
            if (widget != null)
            {
                widget.ShowOpenChoice = false;
            }
        }

        internal override void Save()
        {
            UpdateChoiceField();
        }

        #endregion
    }
}

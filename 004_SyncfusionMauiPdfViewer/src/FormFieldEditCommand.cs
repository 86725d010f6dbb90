using System.Collections.Generic;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a command that reverses an form field value's change during undo and reapplies it during redo.
    /// </summary>
    internal class FormFieldEditCommand : IChangeCommand
    {
        /// <summary>
        /// A list of the changes made to form fields.
        /// </summary>
        private List<FormFieldChangeRecord> formFieldChanges;

        /// <summary>
        /// Gets whether the edit command affected multiple form fields.
        /// </summary>
        internal bool IsBulkEdit { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormFieldEditCommand"/> class.
        /// </summary>
        /// <param name="formFieldChanges">The changes made to the form fields.</param>
        internal FormFieldEditCommand(List<FormFieldChangeRecord> formFieldChanges)
        {
            // The list constructor always marks the command as bulk, even for a list with one
            // record.
            this.IsBulkEdit = true;
            this.formFieldChanges = formFieldChanges;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormFieldEditCommand"/> class.
        /// </summary>
        /// <param name="formFieldChange">The change made to the form field.</param>
        internal FormFieldEditCommand(FormFieldChangeRecord formFieldChange)
        {
            // A single record is wrapped in a one-item list so both constructors share one storage
            // shape.
            this.IsBulkEdit = false;
            this.formFieldChanges = new List<FormFieldChangeRecord>() { formFieldChange };
        }

        /// <summary>
        /// Redo the change made in UI
        /// </summary>
        public void Redo()
        {
            // Passing false selects the new values for redo; Undo passes true to select the old
            // ones.
            this.SetPropertyValues(false);
        }

        /// <summary>
        /// Undo the change made in UI
        /// </summary>
        public void Undo()
        {
            this.SetPropertyValues(true);
        }

        /// <summary>
        /// Method to perform the change
        /// </summary>
        /// <param name="sholdUseOldValue">Whether the old values are applied.</param>
        internal void SetPropertyValues(bool sholdUseOldValue)
        {
            foreach (FormFieldChangeRecord change in this.formFieldChanges)
            {
                change.FormField.Value = sholdUseOldValue ? change.OldValue : change.NewValue;
            }
        }
    }
}

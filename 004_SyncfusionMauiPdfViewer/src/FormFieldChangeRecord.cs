using Syncfusion.Pdf.Interactive;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represent the command for changing the Form field.
    /// </summary>
    internal class FormFieldChangeRecord
    {
        /// <summary>
        /// The field that has been changed.
        /// </summary>
        private readonly FormField formField;

        /// <summary>
        /// Store the old value for undo operation
        /// </summary>
        private object? oldValue;

        /// <summary>
        /// store the new value for redo operation
        /// </summary>
        private object? newValue;

        /// <summary>
        /// Gets the form field that was changed
        /// </summary>
        internal FormField FormField
        {
            get
            {
                return this.formField;
            }
        }

        /// <summary>
        /// Sets the old value
        /// </summary>
        internal object? OldValue
        {
            get
            {
                return this.oldValue;
            }

            // It is settable, so a record created with only its field can receive its old
            // value later.
            set
            {
                this.oldValue = value;
            }
        }

        /// <summary>
        ///  Sets the new value
        /// </summary>
        internal object? NewValue
        {
            get
            {
                return this.newValue;
            }

            // This is the counterpart of OldValue, for the value after the change.
            set
            {
                this.newValue = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormFieldChangeRecord"/> class.
        /// </summary>
        /// <param name="formField">The form field that was changed.</param>
        /// <param name="oldValue">The previous value of the form field</param>
        /// <param name="newValue">The new value of the form field</param>
        internal FormFieldChangeRecord(FormField formField, object? oldValue, object? newValue)
        {
            // Either value may be null.
            this.formField = formField;
            this.oldValue = oldValue;
            this.newValue = newValue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormFieldChangeRecord"/> class.
        /// </summary>
        /// <param name="formField">The form field that was changed.</param>
        internal FormFieldChangeRecord(FormField formField)
        {
            // Both values start as null here and stay so until OldValue and NewValue are assigned.
            this.formField = formField;
        }
    }
}

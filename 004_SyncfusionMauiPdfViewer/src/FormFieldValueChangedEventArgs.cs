namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the event arguments used when the value of a form field changes in the <see cref="CalvaRo"/> control.
    /// </summary>
    public class FormFieldValueChangedEventArgs : EventArgs
    {
        private readonly FormField formField;
        private readonly object oldValue;
        private readonly object newValue;

        /// <summary>
        /// Gets the form field whose value recently changed.
        /// </summary>
        /// <value>
        /// The <see cref="Syncfusion.Maui.PdfViewer.FormField"/> whose value changed.
        /// </value>
        public FormField FormField
        {
            get => this.formField;
        }

        /// <summary>
        /// Gets the old value of the form field.
        /// </summary>
        public object OldValue
        {
            get => this.oldValue;
        }

        /// <summary>
        /// Gets the new value of the form field.
        /// </summary>
        public object NewValue
        {
            get => this.newValue;
        }

        /// <summary>
        /// All three values are fixed at construction. The old and new values are typed as object,
        /// so readers must cast them to the field's value type, such as string or bool.
        /// </summary>
        internal FormFieldValueChangedEventArgs(FormField formField, object oldValue, object newValue)
        {
            this.formField = formField;
            this.oldValue = oldValue;
            this.newValue = newValue;
        }
    }
}

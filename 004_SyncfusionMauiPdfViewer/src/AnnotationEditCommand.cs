namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a command that reverses an annotation's change during undo and reapplies it during redo.
    /// </summary>
    internal class AnnotationEditCommand : IChangeCommand
    {
        private string propertyName;
        private Annotation annotation;
        private object oldValue;
        private object newValue;

        /// <summary>
        /// Initializes a new instance of the<see cref="AnnotationEditCommand"/> class.
        /// </summary>
        /// <param name="annotation">Selected annotation</param>
        /// <param name="propertyName">Name of changing properties</param>
        /// <param name="oldValue">OldValue</param>
        /// <param name="newValue">NewValue</param>
        public AnnotationEditCommand(Annotation annotation, string propertyName, object oldValue, object newValue)
        {
            this.annotation = annotation;
            this.propertyName = propertyName;
            this.oldValue = oldValue;
            this.newValue = newValue;
        }

        /// <summary>
        /// Redo the change made in UI
        /// </summary>
        public void Redo()
        {
            // A null new value is skipped, so redo leaves the property as it is rather than
            // setting it to null.
            if (newValue != null)
            {
                this.SetPropertyValue(this.newValue);
            }
        }

        /// <summary>
        /// Undo the change made in UI
        /// </summary>
        public void Undo()
        {
            // A null old value is skipped the same way, so undo never writes null back to the
            // property.
            if (oldValue != null)
            {
                this.SetPropertyValue(this.oldValue);
            }
        }

        /// <summary>
        /// Method to perform the change
        /// </summary>
        /// <param name="propertyValue">propertyValue</param>
        internal void SetPropertyValue(object propertyValue)
        {
            var value = propertyValue;
            // The name is resolved against the Annotation type, not the runtime type of the
            // annotation. When no such public property exists, the lookup gives null and nothing
            // is set.
            typeof(Annotation).GetProperty(this.propertyName)?.SetValue(this.annotation, value);
        }
    }
}

using System.Collections.Generic;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class CalvaRo
    {
        /// <summary>
        /// The form field editor shown over the pages, such as a combo box's drop-down list.
        /// </summary>
        private View? formFieldEditor;

        /// <summary>
        /// A text that the form text box being typed in takes on its next change instead of the
        /// typed text; it is then cleared.
        /// </summary>
        internal string? pendingFormText;

        /// <summary>
        /// Gets the text boxes whose earlier text is being recorded while they are typed in, with
        /// that text.
        /// </summary>
        internal Dictionary<FormField, string> OldPendingFormFieldValues { get; } = new Dictionary<FormField, string>();

        /// <summary>
        /// Shows a form field editor over the pages, until <see cref="RemoveEditor"/>.
        /// </summary>
        internal void AddChildView(View view)
        {
            this.Children.Add(view);
            this.formFieldEditor = view;
        }

        /// <summary>
        /// Removes the form field editor shown by <see cref="AddChildView"/>, if any.
        /// </summary>
        internal void RemoveEditor()
        {
            if (this.formFieldEditor != null)
            {
                this.Children.Remove(this.formFieldEditor);
                this.formFieldEditor = null;
            }
        }
    }
}

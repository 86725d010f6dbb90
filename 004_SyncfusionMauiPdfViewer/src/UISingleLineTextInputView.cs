/*
 * Single-line Entry that attaches a handler to its own TextChanged event when constructed and
 * detaches that same handler again in Dispose.
 */
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    ///<summary>
    /// Used to show the value of the text field.
    ///</summary>
    internal class UISingleLineTextInputView : Entry
    {
        internal UISingleLineTextInputView(FormWidget formItem) : base()
        {
            this.TextChanged += UISingleLineTextInputView_TextChanged;
        }

        internal void Dispose()
        {
            this.TextChanged -= UISingleLineTextInputView_TextChanged;
        }

        private void UISingleLineTextInputView_TextChanged(object? sender, TextChangedEventArgs e)
        {

        }
    }
}

using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer;

/// <summary>
/// Represents a class that is used to create Form Filling Implementations and 
/// Manipulations on TextBox form field.
/// </summary>
internal class TextInputView : Microsoft.Maui.Controls.Editor
{
    #region Fields

    private FormWidget? textFormWidget;
    private TextFormField? textField;
    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="TextInputView"/> class.
    /// </summary>
    /// <param name="formWidget">The form widget.</param>
    internal TextInputView(FormWidget formWidget)
    {
        textFormWidget = formWidget;        
        textField = formWidget.Field as TextFormField;
        TextChanged += TextInputView_TextChanged;
    }

    #endregion

    #region EventHandler

    /// <summary>
    /// Event handler to perform the intermediate changes of the text.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="TextChangedEventArgs"/> instance containing the event data.</param>
    private void TextInputView_TextChanged(object? sender, TextChangedEventArgs e)
    {
        CalvaRo? pdfViewer = this.Parent as CalvaRo;

        if (pdfViewer != null)
        {
            // A pending value replaces the typed text once and is then cleared. This pass saves
            // nothing itself.
            if (pdfViewer.pendingFormText != null)
            {
                this.Text = pdfViewer.pendingFormText;
                pdfViewer.pendingFormText = null;
            }
            else {

                // The old value is recorded only for fields already tracked in
                // OldPendingFormFieldValues, and only while none is recorded.
                if (this.Text != null && pdfViewer.OldPendingFormFieldValues!=null && pdfViewer.OldPendingFormFieldValues .ContainsKey(textFormWidget!.Field) && pdfViewer.OldPendingFormFieldValues[textFormWidget!.Field] == null)
                {
                    pdfViewer.OldPendingFormFieldValues[textFormWidget!.Field] = e.OldTextValue;
                }
                // Otherwise the field is saved on every text change.
                textField!.IntermediateText = this.Text;
                textFormWidget!.Field.Save();
            }
        }
    }

    protected override void OnHandlerChanged()
    {
        base.OnHandlerChanged();
        // A null handler means the view was detached, so the text listener is removed.
        if (Handler == null)
        {
            ClearListeners();
        }
    }

    /// <summary>
    /// Clears all the listeners.
    /// </summary>
    private void ClearListeners()
    {
        TextChanged -= TextInputView_TextChanged;
    }

    /// <summary>
    /// Disposes this instance.
    /// </summary>
    internal void Dispose()
    {
        // This removes the listener and suppresses finalization.
        ClearListeners();
        GC.SuppressFinalize(this);
    }

    #endregion
}

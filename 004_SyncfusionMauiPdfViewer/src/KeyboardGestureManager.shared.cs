using Syncfusion.Maui.Core.Internals;
using System.Linq;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Keyboard gesture handler for PdfViewer.
    /// </summary>
    internal class KeyboardGestureManager : IKeyboardListener
    {
        CalvaRo m_pdfViewer;

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyboardGestureManager"/> class.
        /// </summary>
        /// <param name="pdfViewer">PdfViewer instance.</param>
        internal KeyboardGestureManager(CalvaRo pdfViewer)
        {
            m_pdfViewer = pdfViewer;
        }

        /// <summary>
        /// Handles the OnKeyDown event.
        /// </summary>
        /// <param name="args">Holds the keyDown arguments.</param>
        public void OnKeyDown(KeyEventArgs args)
        {
            CheckEditableListBoxReceivesKeyEvent(true, args);
            // Tab moves the focus to the next form field, Shift+Tab to the one before.
            if (args.Keys == KeyboardKeys.Tab)
            {
                m_pdfViewer.MoveFormFieldFocus(args.NavigationReason != NavigationReason.Prior);
            }
        }

        /// <summary>
        /// Check whether the comboBox or listBox are receiving keyboard events.
        /// </summary>
        /// <param name="keyDown">Represents keyDown event or keyUp event.</param>
        /// <param name="args">Holds the key event arguments.</param>
        private void CheckEditableListBoxReceivesKeyEvent(bool keyDown, KeyEventArgs args)
        {
            // This finds the first multi-select list box being edited; it is null when there is
            // none or the field list is empty.
            FormField? textBox = (m_pdfViewer!.m_docLayout?.FormFields != null &&
                m_pdfViewer.m_docLayout.FormFields.Count > 0 ? (m_pdfViewer.m_docLayout.FormFields.Where(
                e => e is ListBoxFormField && (e as ListBoxFormField)!.IsInEditMode && (e as ListBoxFormField)!.IsMultiSelect)).FirstOrDefault(default(FormField)!) : null);
            if (m_pdfViewer.m_docLayout != null)
            {
                // This finds the first selected combo box or list box; it is null when none is
                // selected.
                FormField? field = ((m_pdfViewer!.m_docLayout!.FormFields != null &&
                    m_pdfViewer.m_docLayout.FormFields.Count > 0 ? (m_pdfViewer.m_docLayout.FormFields.Where(
                    e => e is (ComboBoxFormField or ListBoxFormField) && e.IsSelected)).FirstOrDefault(default(FormField)!) :
                     null)) as FormField;
                // Only a selected list box with no multi-select list being edited is handled.
                if ((textBox == null && field is ListBoxFormField))
                {
                    if (!keyDown)
                    {
                        // On key up, BackUpText is restored when Text is null, or when a
                        // single-select box has nothing selected.
                        if ((field as ListBoxFormField)!.Text == null || (!(field as ListBoxFormField)!.IsMultiSelect && (field as ListBoxFormField)!.SelectedItems!.Count <= 0))
                        {
                            (field as ListBoxFormField)!.Text = field.BackUpText;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the OnKeyUp event.
        /// </summary>
        /// <param name="args">Holds the keyUp arguments.</param>
        public void OnKeyUp(KeyEventArgs args)
        {
            // Only key up runs the list box check.
            CheckEditableListBoxReceivesKeyEvent(false, args);
        }
    }
}

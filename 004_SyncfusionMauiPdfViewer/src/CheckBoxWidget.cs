/*
 * Carries the checked state of a check box form field as a plain flag on top of the shared form
 * widget behaviour.
 */
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class CheckBoxWidget : FormWidget
    {
        #region Internal Properties

        internal bool IsChecked { get; set; }

        #endregion
    }
}

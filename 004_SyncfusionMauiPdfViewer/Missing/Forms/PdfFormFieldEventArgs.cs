using System;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The data of a change reported by a form field.
    /// </summary>
    internal class PdfFormFieldEventArgs : EventArgs
    {
    }
}

/*
 * MaterialButton subtype whose only member is a base-calling internal constructor.
 */
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    internal class MaterialTextButton : MaterialButton
    {
        #region Constructor

        internal MaterialTextButton() : base()
        {
        }
        #endregion
    }
}

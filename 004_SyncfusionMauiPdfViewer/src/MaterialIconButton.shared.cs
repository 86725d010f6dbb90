/*
 * MaterialButton subtype whose only member is a base-calling internal constructor.
 */
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    internal class MaterialIconButton : MaterialButton
    {
        #region Constructor

        internal MaterialIconButton() : base()
        {
        }
        #endregion
    }
}

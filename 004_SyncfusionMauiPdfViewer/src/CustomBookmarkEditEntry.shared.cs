using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls;
using System.ComponentModel;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Entry for editing a bookmark name. The internal constructor means only this assembly can
    /// create it.
    /// </summary>
    internal class CustomBookmarkEditEntry : Entry
    {
        #region Constructor

        internal CustomBookmarkEditEntry()
        {
        }
        #endregion

        #region Methods

        private void CustomBookmarkEditEntry_BindingContextChanged(object? sender, EventArgs e)
        {
        }

        private void CustomBookmarkEditEntry_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
        }
        #endregion
    }
}

/*
 * Lets the user rename a bookmark in an Entry: a Bookmark binding context fills the text with its
 * name, and each later non-blank Text change is written back to that bookmark's Name.
 */
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls;
using System.ComponentModel;

namespace Syncfusion.Maui.PdfViewer
{
    internal class CustomBookmarkEditEntry : Entry
    {
        #region Constructor

        internal CustomBookmarkEditEntry()
        {
            this.BindingContextChanged += this.CustomBookmarkEditEntry_BindingContextChanged;
            this.PropertyChanged += this.CustomBookmarkEditEntry_PropertyChanged;
        }
        #endregion

        #region Methods

        private void CustomBookmarkEditEntry_BindingContextChanged(object? sender, EventArgs e)
        {
            if (this.BindingContext is Bookmark bookmark)
            {
                // Setting Text here raises a Text property change, so a non-blank name is written
                // straight back to the same bookmark by the handler below.
                this.Text = bookmark.Name;
            }
        }

        private void CustomBookmarkEditEntry_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // A name typed in renames the bookmark; an emptied entry leaves the name as it was.
            if (e.PropertyName == nameof(this.Text) && this.BindingContext is Bookmark bookmark && !string.IsNullOrWhiteSpace(this.Text))
            {
                bookmark.Name = this.Text;
            }
        }
        #endregion
    }
}

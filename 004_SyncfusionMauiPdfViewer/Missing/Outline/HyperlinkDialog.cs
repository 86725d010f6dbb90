using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class HyperlinkDialog
    {
        /// <summary>Opens the dialog over the address: its title in the header, CANCEL and OPEN under it.</summary>
        internal void Ask(string uri)
        {
            if (this.BackgroundContent == null)
            {
                this.BackgroundContent = new Border { StrokeThickness = 0 };
                this.SetContent("Open this link?", string.Empty);
                ((Layout)this.Header).FindByName<Label>("title").Text = this.Title;
            }

            this.Uri = uri;
            this.IsOpen = true;
        }
    }
}

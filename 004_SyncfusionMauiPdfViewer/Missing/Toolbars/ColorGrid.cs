namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ColorGrid
    {
        /// <summary>Clears the selection: the ring is hidden and the swatch takes the default grey border again.</summary>
        internal void unSelectColor()
        {
            this.SelectedColorButtonHighlight.Stroke = Colors.Transparent;
            if (this.PreButton != null)
            {
                this.PreButton.BorderColor = Color.FromArgb("#E8E8E8");
            }
        }
    }
}

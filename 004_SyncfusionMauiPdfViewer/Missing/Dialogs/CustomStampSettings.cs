namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Where a custom stamp comes from.
    /// </summary>
    internal enum StampSource
    {
        /// <summary>A text stamp made in the custom stamp dialog's layout.</summary>
        CustomFromLayOut,

        /// <summary>A stamp from an image, shown in the layout's selected view.</summary>
        CustomFromImage,
    }

    /// <summary>
    /// The settings of the custom stamps the viewer makes.
    /// </summary>
    internal partial class CustomStampSettings
    {
        /// <summary>
        /// Gets or sets where the stamp being made comes from.
        /// </summary>
        internal StampSource StampSource { get; set; } = StampSource.CustomFromLayOut;

        /// <summary>
        /// Gets or sets the strokes of the signature drawn last.
        /// </summary>
        internal System.Collections.ObjectModel.ObservableCollection<Microsoft.Maui.Graphics.PathF> SignaturePaths { get; set; } = new System.Collections.ObjectModel.ObservableCollection<Microsoft.Maui.Graphics.PathF>();
    }
}

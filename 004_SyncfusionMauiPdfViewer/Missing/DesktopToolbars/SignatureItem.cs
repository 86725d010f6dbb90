using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class SignatureItem
    {
        /// <summary>The strokes of a drawn signature.</summary>
        internal List<PathF> SignaturePaths { get; set; } = new List<PathF>();

        /// <summary>The text of a typed signature; null for a drawn one.</summary>
        internal string? TextSignature { get; set; }
    }
}

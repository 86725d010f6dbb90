using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ToolbarColorIcon
    {
        /// <summary>Whether the swatch picks the fill or the stroke colour.</summary>
        internal ColorType ColorType { get; set; }

        /// <summary>The view the swatch holds.</summary>
        internal View? Value => this.Content;
    }

    /// <summary>
    /// The colour a palette swatch picks.
    /// </summary>
    internal enum ColorType
    {
        Fill,
        Stroke
    }
}

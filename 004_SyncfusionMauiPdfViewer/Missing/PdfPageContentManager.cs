using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class PdfPageContentManager
    {
        /// <summary>Renders a page, from its index, to an image at the scale (1 is one pixel per point).</summary>
        internal async Task<Stream> GetPageImageAsync(int pageIndex, float scale, CancellationToken cancellationToken)
        {
            var converter = this.m_pageContentProvider;
            Stream result = converter == null ? null! : await converter.ConvertToImageAsync(pageIndex, scale, cancellationToken);
            this.ValidateResult(result, cancellationToken);
            return result;
        }
    }
}

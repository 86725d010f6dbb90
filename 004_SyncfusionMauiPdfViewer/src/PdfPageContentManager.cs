/*
 * Keeps a PdfToImageConverter loaded with the current PDF stream, which serves as the page content
 * provider. CreateNewPageContentProvider loads a stream and password into a new converter and
 * keeps both. DestroyCurrentPageContentProvider disposes the converter;
 * PdfDocumentManager.ResetData calls it when a document is unloaded. ValidateResult checks a
 * result stream against whether a provider exists and whether cancellation was requested.
 */
namespace Syncfusion.Maui.PdfViewer
{
    using System;
    using System.IO;
    using System.Threading;

    internal partial class PdfPageContentManager
    {
        #region Fields

        Syncfusion.Maui.PdfToImageConverter.PdfToImageConverter m_pageContentProvider;
        internal double DeviceDensity;
        Stream m_stream;

        #endregion

        #region Public Methods

        // load and set stream to converter on doc/pwd changed.
        internal void CreateNewPageContentProvider(PdfDocumentManager pdfDocumentManager, Stream stream, string? password = null)
        {
            var converter = new Syncfusion.Maui.PdfToImageConverter.PdfToImageConverter();
            // The stream is loaded before either field is assigned, so if Load throws, the
            // previous stream and provider stay in place.
            converter.Load(stream, password);
            m_stream = stream;
            m_pageContentProvider = converter;
        }

        /// <summary>
        /// Setting the field to null afterwards means a second call does nothing.
        /// </summary>
        internal void DestroyCurrentPageContentProvider()
        {
            if (m_pageContentProvider != null)
            {
                m_pageContentProvider.Dispose();
            }
            m_pageContentProvider = null;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Throws a plain Exception only when both the result and the provider are null. A null
        /// result with a live provider passes this check, and the cancellation check runs only
        /// after it; the default token never cancels.
        /// </summary>
        private void ValidateResult(Stream result, CancellationToken cancellationToken = default)
        {
            if (result == null && m_pageContentProvider == null)
            {
                throw new Exception();
            }
            cancellationToken.ThrowIfCancellationRequested();
        }
        #endregion
    }
}

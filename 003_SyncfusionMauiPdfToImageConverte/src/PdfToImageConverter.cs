using CoreGraphics;
using Foundation;
using System;
using System.IO;
using UIKit;

namespace Syncfusion.Maui.PdfToImageConverter
{
    /// <summary>
    /// Plugin for converting a PDF document with multiple pages to individual images.
    /// </summary>
    public partial class PdfToImageConverter : IDisposable
    {
        #region Fields

        /// <summary>
        /// Kept so ConvertToImagesAsync can tell by reference whether a stream is already loaded.
        /// Dispose also disposes it, so the converter takes ownership of the caller's stream.
        /// </summary>
        private Stream m_stream; // The input stream.

        private int m_pageCount; // The total number of pages in the document.

        private string? m_password; // Optional password for encrypted PDF files.

        private CGPDFDocument? m_document; // Represents the loaded PDF document.

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes an new instance of the <see cref="PdfToImageConverter"/> class.
        /// </summary>
        public PdfToImageConverter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PdfToImageConverter"/> class.
        /// </summary>
        /// <param name="inputStream">The input PDF document stream.</param>
        public PdfToImageConverter(Stream inputStream)
        {
            Load(inputStream);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PdfToImageConverter"/> class.
        /// </summary>
        /// <param name="inputStream">The input PDF document stream.</param>
        /// <param name="password">The password to decrypt the document.</param>
        public PdfToImageConverter(Stream inputStream, string password)
        {
            // Must be set before Load, which reads it to unlock the document.
            m_password = password;
            Load(inputStream);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the number of pages in the PDF document.
        /// </summary>
        public int PageCount { get { return m_pageCount; } }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the PDF document from a stream.
        /// </summary>
        /// <param name="inputStream">The input PDF document stream.</param>
        public void Load(Stream inputStream)
        {
            m_stream = inputStream;
            MemoryStream memoryStream = new MemoryStream();
            // Copies from the stream's current position to its end, so a stream that was already
            // read to the end gives no document data. The input is left at its end.
            m_stream.CopyTo(memoryStream);
            CGDataProvider? dataProvider = new CGDataProvider(memoryStream.ToArray());
            m_document = new CGPDFDocument(dataProvider);
            // Unlock is attempted only when a password was given and the document is encrypted.
            if (m_password != null && m_document.IsEncrypted)
            {
                if (!m_document.Unlock(m_password))
                {
                    m_pageCount = 0;
                    throw new ArgumentException("The password could not unlock the document.", "password");
                }
            }
            if (m_document != null)
            {
                m_pageCount = (int)m_document.Pages;
            }
        }

        /// <summary>
        /// Loads the PDF document from a stream.
        /// </summary>
        /// <param name="inputStream">The input PDF document stream.</param>
        /// <param name="password">The password to decrypt the document.</param>
        public void Load(Stream inputStream, string password)
        {
            // The password stays stored, so later Load calls without one still try it.
            m_password = password;
            Load(inputStream);
        }

        /// <summary>
        /// Releases all resources used by the <see cref="PdfToImageConverter"/> class instance.
        /// </summary>
        public void Dispose()
        {
            if (m_stream != null)
            {
                m_stream.Dispose();
            }
            DisposeDocument();
        }

        /// <summary>
        /// Dispose the document instance.
        /// </summary>
        private void DisposeDocument()
        {
            if (m_document != null)
            {
                m_document.Dispose();
                // Cleared so a repeated Dispose does nothing, and later conversions find no
                // document.
                m_document = null;
            }
        }

        #endregion
    }
}

using CoreGraphics;
using Foundation;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Threading;
using UIKit;
using System;

namespace Syncfusion.Maui.PdfToImageConverter
{
    /// <summary>
    /// Plugin for converting a PDF document with multiple pages to individual images.
    /// </summary>
    public partial class PdfToImageConverter : IDisposable
    {
        #region Public Methods

        /// <summary>
        /// Converts PDF document pages to images based on the specified page indices.
        /// </summary>
        /// <param name="inputStream">The input PDF document stream.</param>
        /// <param name="pageIndex">The starting page index.</param>
        /// <param name="endIndex">The ending page index.</param>
        /// <param name="scaleFactor">Scale factor for image resolution.</param>
        /// <param name="cancellationToken">Cancellation token for asynchronous operation.</param>
        public async Task<Stream[]> ConvertToImagesAsync(Stream inputStream, int? pageIndex = null, int? endIndex = null, float scaleFactor = 2, CancellationToken cancellationToken = default)
        {
            // Compared by reference: passing the loaded stream, or null, keeps the current
            // document. Any other stream is read and replaces it, and the previous stream is not
            // disposed here.
            if (inputStream != null && inputStream != m_stream)
            {
                Load(inputStream);
            }

            List<int>? pageIndices = new List<int>();
            int startIndex;
            int lastIndex;
            // Either index missing means the whole document. With zero pages this gives 0 and -1,
            // which the range check below rejects.
            if (pageIndex == null || endIndex == null)
            {
                startIndex = 0;
                lastIndex = PageCount - 1;
            }
            else
            {
                startIndex = pageIndex.Value;
                lastIndex = endIndex.Value;
            }

            // Convert only the first page when both indices are zero
            if (startIndex == 0 && lastIndex == 0)
            {
                CreateRangeIndices(pageIndices, startIndex, lastIndex);
            }
            // Avoid conversion when the start and end index are invalid
            else if (startIndex < 0 || lastIndex < startIndex)
            {
                ThrowIndexException();
            }
            // Set end page index based on the page count if end page index is 0 or less than zero
            else if (lastIndex <= 0)
            {
                lastIndex = PageCount - 1;
                if (startIndex >= lastIndex)
                {
                    startIndex = lastIndex;
                }
                CreateRangeIndices(pageIndices, startIndex, lastIndex);
            }
            // Set end page index based on the given numbers
            else if (lastIndex > 0)
            {
                CreateRangeIndices(pageIndices, startIndex, lastIndex);
            }

            //Convert document pages to streams
            Stream[] images = await Task.Run(() => ConvertDocument(pageIndices, scaleFactor, cancellationToken));
            return images;
        }

        /// <summary>
        /// Converts PDF document pages to images based on the specified page indices.
        /// </summary>
        /// <param name="inputStream">The input PDF document stream.</param>
        /// <param name="pageIndex">The starting page index.</param>
        /// <param name="endIndex">The ending page index.</param>
        /// <param name="scaleFactor">Scale factor for image resolution.</param>
        public async Task<Stream[]> ConvertToImagesAsync(Stream inputStream, int? pageIndex = null, int? endIndex = null, float scaleFactor = 2)
        {
            if (inputStream != null && inputStream != m_stream)
            {
                Load(inputStream);
            }

            List<int>? pageIndices = new List<int>();
            int startIndex;
            int lastIndex;

            if (pageIndex == null || endIndex == null)
            {
                startIndex = 0;
                lastIndex = PageCount - 1;
            }
            else
            {
                startIndex = pageIndex.Value;
                lastIndex = endIndex.Value;
            }

            // Convert only the first page when both indices are zero
            if (startIndex == 0 && lastIndex == 0)
            {
                CreateRangeIndices(pageIndices, startIndex, lastIndex);
            }
            // Avoid conversion when the start and end index are invalid
            else if (startIndex < 0 || lastIndex < startIndex)
            {
                ThrowIndexException();
            }
            // Set end page index based on the page count if end page index is 0 or less than zero
            else if (lastIndex <= 0)
            {
                lastIndex = PageCount - 1;
                if (startIndex >= lastIndex)
                {
                    startIndex = lastIndex;
                }
                CreateRangeIndices(pageIndices, startIndex, lastIndex);
            }
            // Set end page index based on the given numbers
            else if (lastIndex > 0)
            {
                CreateRangeIndices(pageIndices, startIndex, lastIndex);
            }

            //Convert document pages to streams
            Stream[] images = await Task.Run(() => ConvertDocument(pageIndices, scaleFactor));
            return images;
        }

        /// <summary>
        /// Converts PDF document pages from a specified start index to an image stream
        /// </summary>
        /// <param name="pageIndex">The starting page index.</param>
        /// <param name="scaleFactor">Scale factor for image resolution.</param>
        /// <param name="cancellationToken">Cancellation token for asynchronous operation.</param>
        public async Task<Stream> ConvertToImageAsync(int pageIndex, float scaleFactor = 2, CancellationToken cancellationToken = default)
        {
            //Return the exception message when attempt to convert form a page that does not exits
            if (pageIndex < 0 || pageIndex >= PageCount)
            {
                ThrowIndexException();
            }

            // m_stream is passed, so no reload happens and the range check above used the current
            // PageCount.
            Stream[] streams = await ConvertToImagesAsync(m_stream, pageIndex, pageIndex, scaleFactor, cancellationToken);
            // A valid index always yields exactly one stream, since ConvertToImageStream returns
            // the non-null stream it is given.
            return streams[0];
        }

        /// <summary>
        /// Converts PDF document pages from a specified start index to an image stream
        /// </summary>
        /// <param name="pageIndex">The starting page index.</param>
        /// <param name="scaleFactor">Scale factor for image resolution.</param>
        public async Task<Stream> ConvertToImageAsync(int pageIndex, float scaleFactor = 2)
        {
            //Return the exception message when attempt to convert form a page that does not exits
            if (pageIndex < 0 || pageIndex >= PageCount)
            {
                ThrowIndexException();
            }

            Stream[] streams = await ConvertToImagesAsync(m_stream, pageIndex, pageIndex, scaleFactor);
            return streams[0];
        }

        /// <summary>
        /// Converts the pages at the given indices to image streams
        /// </summary>
        /// <param name="pageIndices">The indices of the pages to convert.</param>
        /// <param name="scaleFactor">Scale factor for image resolution.</param>
        /// <param name="cancellationToken">Cancellation token for asynchronous operation.</param>
        private Stream[] ConvertDocument(List<int> pageIndices, float scaleFactor = 2, CancellationToken cancellationToken = default)
        {
            List<Stream> streams = new List<Stream>();
            foreach (int i in pageIndices)
            {
                // Checked once per page before rendering, so a page already started finishes. On
                // cancellation the streams rendered so far are discarded with the exception.
                cancellationToken.ThrowIfCancellationRequested();
                // Each page gets its own stream, which the caller owns and must dispose.
                MemoryStream? image = ConvertToImageStream(new MemoryStream(), i, scaleFactor);
                if (image != null)
                {
                    streams.Add(image);
                }
            }

            return streams.ToArray();
        }

        /// <summary>
        /// Converts the pages at the given indices to image streams
        /// </summary>
        /// <param name="pageIndices">The indices of the pages to convert.</param>
        /// <param name="scaleFactor">Scale factor for image resolution.</param>
        private Stream[] ConvertDocument(List<int> pageIndices, float scaleFactor = 2)
        {
            List<Stream> streams = new List<Stream>();
            foreach (int i in pageIndices)
            {
                MemoryStream? image = ConvertToImageStream(new MemoryStream(), i, scaleFactor);
                if (image != null)
                {
                    streams.Add(image);
                }
            }
            return streams.ToArray();
        }

        #endregion

        #region Private Methods

        private static void ThrowIndexException() => throw new ArgumentOutOfRangeException("pageIndex", "The page index is out of range of the document's pages.");

        private List<int> CreateRangeIndices(List<int> indices, int start, int end)
        {
            // End is inclusive: (2, 4) adds 2, 3 and 4, and an end below start adds nothing.
            for (int i = start; i <= end; i++)
            {
                indices.Add(i);
            }
            return indices;
        }

        private MemoryStream? ConvertToImageStream(MemoryStream? stream, int pageIndex, float scaleFactor)
        {
            // CGPDFDocument numbers pages from 1, so index 0 is page 1.
            CGPDFPage? pageObject = m_document?.GetPage(pageIndex + 1);
            if (m_document != null && pageObject != null)
            {
                // Size comes from the crop box in points. With scaleFactor 2, a 612 x 792 box
                // gives a 1224 x 1584 context.
                CGRect? pageRect = pageObject.GetBoxRect(CGPDFBox.Crop);

                if (pageRect != null)
                {
                    nfloat pageWidth = pageRect.Value.Width;
                    nfloat pageheight = pageRect.Value.Height;

                    nfloat scaleX;
                    nfloat scaleY;

                    scaleX = pageWidth * scaleFactor;
                    scaleY = pageheight * scaleFactor;

                    CGRect rect = new CGRect(0, 0, (float)scaleX, (float)scaleY);
                    if (UIScreen.MainScreen != null)
                    {
                        // Pixel density is the screen scale but at least 2, on top of scaleFactor.
                        // The 1224 x 1584 context at scale 3 becomes a 3672 x 4752 pixel image.
                        nfloat scale = UIScreen.MainScreen.Scale > 2 ? UIScreen.MainScreen.Scale : 2;
                        // Opaque context without alpha. The white fill below supplies the
                        // background where the page draws nothing.
                        UIGraphics.BeginImageContextWithOptions(rect.Size, true, scale);
                    }
                    CGContext? imageContext = UIGraphics.GetCurrentContext();
                    if (imageContext != null)
                    {
                        imageContext.InterpolationQuality = CGInterpolationQuality.High;
                        imageContext.SetFillColor(new CGColor(1, 1, 1, 1));
                        imageContext.FillRect(rect);

                        // Flips the y axis: UIKit contexts start at the top left and PDF space at
                        // the bottom left, so without this the page renders upside down.
                        imageContext.TranslateCTM(0.0f, rect.Size.Height);
                        imageContext.ScaleCTM(1.0f, -1.0f);
                        imageContext.InterpolationQuality = CGInterpolationQuality.High;

                        // Scales by scaleFactor, then maps the crop box onto a page-sized rectangle
                        // with no added rotation and without keeping the aspect ratio.
                        imageContext.ScaleCTM(scaleFactor, scaleFactor);
                        imageContext.ConcatCTM(pageObject.GetDrawingTransform(CGPDFBox.Crop, new CGRect(0, 0, pageWidth, pageheight), 0, false));

                        imageContext.DrawPDFPage(pageObject);

                        UIImage? image = UIGraphics.GetImageFromCurrentImageContext();
                        if (image != null)
                        {
                            NSData? newPNGData;
                            newPNGData = image.AsPNG();
                            if (newPNGData != null)
                            {
                                byte[] bytes = new byte[(int)newPNGData.Length];
                                // Copies the PNG bytes out of native memory into a managed array
                                // before writing them.
                                System.Runtime.InteropServices.Marshal.Copy(newPNGData.Bytes, bytes, 0, Convert.ToInt32(newPNGData.Length));
                                stream?.Write(bytes, 0, bytes.Length);
                            }
                        }
                    }
                    // Pops the context begun above, so the image must be taken before this call.
                    UIGraphics.EndImageContext();
                }
            }
            if (stream != null)
            {
                // Rewound so callers read from the start. A page that could not be drawn leaves
                // the stream empty at position 0.
                stream.Position = 0;
            }
            return stream;
        }

        #endregion
    }
}

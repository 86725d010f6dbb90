using System.IO;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Pdf page image content view class.
    /// </summary>
    internal class PdfPageContentView : Image
    {
        #region Fields

        /// <summary>
        /// The stream currently used as the image source.
        /// </summary>
        private Stream? CurrentSourceStream;

        #endregion

        #region Methods

        /// <summary>
        /// Sets the source.
        /// </summary>
        /// <param name="source">The source.</param>
        internal void SetSource(Stream source)
        {
            // A null stream is ignored, and the current image and stream stay as they are.
            if(source==null)
            {
                return;
            }
            // The stream is disposed only when a different one arrives; disposing the incoming
            // instance would break the source about to use it.
            if (source != CurrentSourceStream)
            {
                DisposeCurrentStream();
            }
            this.Source = ImageSource.FromStream(() => source);
            // From here this view owns the stream and disposes it on the next SetSource or
            // DisposeSource.
            this.CurrentSourceStream = source;
        }

        /// <summary>
        /// On Memory Pressure, to dispose the previous page current image source.
        /// </summary>
        internal void DisposeSource()
        {
            DisposeCurrentStream();
            // The source is cleared after disposal so the image no longer points at a disposed
            // stream.
            this.Source = null;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Disposes the current stream.
        /// </summary>
        private void DisposeCurrentStream()
        {
            if (this.CurrentSourceStream != null)
            {
                CurrentSourceStream.Dispose();
                CurrentSourceStream = null;
            }
        }
        #endregion
    }
}

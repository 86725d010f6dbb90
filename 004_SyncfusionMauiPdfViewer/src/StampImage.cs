/*
 * An Image that takes a stream: assigning ImageStream sets the source to a factory that returns
 * that same stream on each call.
 */
using System.IO;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    internal class StampImage : Image
    {
        /// <summary>
        /// Image steam property.
        /// </summary>
        public Stream? ImageStream
        {
            set
            {
                this.Source = ImageSource.FromStream(() => value);
            }
        }

        internal StampImage() : base()
        {

        }
    }
}

using Microsoft.Maui.Graphics;
using Syncfusion.Drawing;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Contains the event data for the <see cref="CalvaRo.GestureRecognized"/> event.
    /// </summary>
    public class GestureEventArgs : EventArgs
    {
        #region Properties

        /// <summary>
        /// Provides the information about the page number.
        /// </summary>
        /// <returns>Provides a value specifying the PageNumber.</returns>
        public int PageNumber { get; internal set; }

        /// <summary>
        /// Provides the information about the gesture relative to page.
        /// </summary>
        /// <returns>Provides a value specifying the PagePosition.</returns>
        public Syncfusion.Drawing.PointF PagePosition { get; internal set; }

        /// <summary>
        /// Provides the information about the gesture relative to control.
        /// </summary>
        /// <returns>Provides a value specifying the Position.</returns>
        public Microsoft.Maui.Graphics.Point Position { get; internal set; }

        #endregion
    }
}

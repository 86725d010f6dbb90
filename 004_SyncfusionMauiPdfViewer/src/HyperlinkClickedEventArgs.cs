using System;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Contains the event data for the <see cref="CalvaRo.HyperlinkClicked"/> event.
    /// </summary>
    public class HyperlinkClickedEventArgs : EventArgs
    {
        private string uri;
        private bool handled;

        /// <summary>
        /// Gets the uri.
        /// </summary>
        /// <returns>Provides a value specifying the uri.</returns>
        public string Uri
        {
            get => this.uri;

            internal set => this.uri = value;
        }

        /// <summary>
        /// Gets or sets the value specifying whether event is handled.
        /// </summary>
        /// <returns>
        /// <c>true</c> to handle manually; otherwise, <c>false</c>.
        /// </returns>
        public bool Handled
        {
            get => this.handled;

            set => this.handled = value;
        }

        /// <summary>
        /// The uri is fixed when the arguments are created. Handlers can only set Handled, which
        /// starts as false.
        /// </summary>
        internal HyperlinkClickedEventArgs(string uri)
        {
            this.uri = uri;
        }
    }
}

using System;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Contains the event data for the <see cref="CalvaRo.PasswordRequested"/> event.
    /// </summary>
    public partial class PasswordRequestedEventArgs : EventArgs
    {
        /// <summary>
        /// Public code can only write Password and Handled. Unload is the one place that resets all
        /// four values together.
        /// </summary>
        private string password;
        private bool handled;
        private object documentSource;
        private Exception exception;

        /// <summary>
        /// Gets or sets the password for the PDF document
        /// </summary>
        /// <value>The value of the password. The default value is null.</value>
        public string? Password
        {
            get => this.password;
            set
            {
                this.password = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates if the password is handled
        /// </summary>
        /// <value>true if the password is handled; otherwise false. The default value is false.</value>
        public bool Handled
        {
            get => this.handled;
            set
            {
                this.handled = value;
            }
        }

        internal object DocumentSource
        {
            set 
            {
                this.documentSource = value;
            }
        }


        internal Exception Exception
        {
            set
            {
                this.exception = value;
            }
        }

        /// <summary>
        /// Restores every value to its default: no password, not handled, no document source and no
        /// exception.
        /// </summary>
        internal void Unload()
        {
            this.password = null;
            this.handled = false;
            this.documentSource = null;
            this.exception = null;
        }
    }
}

using System;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Wraps an action for a handler to run. The action is fixed at construction, and this class
    /// never invokes it.
    /// </summary>
    internal class DispatchRequestedEventArgs : EventArgs
    {
        #region Internal Properties

        /// <summary>
        /// Gets the action.
        /// </summary>
        internal Action Action { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DispatchRequestedEventArgs"/> class.
        /// </summary>
        /// <param name="action">The action to be invoke.</param>
        internal DispatchRequestedEventArgs(Action action)
        {
            this.Action = action;
        }

        #endregion
    }
}

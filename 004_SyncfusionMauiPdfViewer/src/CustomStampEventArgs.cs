using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Event args for custom stamp.
    /// </summary>
    internal partial class CustomStampEventArgs : EventArgs
    {
        #region Internal Properties

        /// <summary>
        /// Gets or sets the custom stamp object.
        /// </summary>
        internal Border StampView { set; get; }

        /// <summary>
        /// Gets or sets  stamp label.
        /// </summary>
        internal Label CustomStampLabel { set; get; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomStampEventArgs" /> class.
        /// </summary>
        /// <param name="stampView"> The stamp view.</param>
        /// <param name="customStampLabel">The stamp label.</param>
        internal CustomStampEventArgs(Border stampView, Label customStampLabel)
        {
            // Both references are stored as passed, with no copy or check.
            StampView = stampView;
            CustomStampLabel = customStampLabel;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomStampEventArgs" /> class.
        /// </summary>
        /// <param name="stampView"> The stamp view.</param>
        internal CustomStampEventArgs(Border stampView)
        {
            // This overload leaves CustomStampLabel unassigned, so it is null here despite its
            // non-nullable type. Handlers must check it before use.
            StampView = stampView;
        }

        #endregion
    }
}

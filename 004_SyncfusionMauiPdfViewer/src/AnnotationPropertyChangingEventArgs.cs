using System;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Annotation Pdf annotation Property changing event arguments.
    /// </summary>
    internal partial class AnnotationPropertyChangingEventArgs : EventArgs
    {
        #region Public properties

        /// <summary>
        /// Gets or sets a value indicating whether the change of the PDF annotation property is to be cancelled.
        /// </summary>
        internal bool CancelChange { get; set; }

        /// <summary>
        /// Gets name of the PDF annotation property that is being changed.
        /// </summary>
        internal string PropertyName { get; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AnnotationPropertyChangingEventArgs"/> class.
        /// </summary>
        /// <param name="propertyName">Name of the PDF annotation property that is being changed.</param>
        internal AnnotationPropertyChangingEventArgs(string propertyName)
        {
            // The name is fixed at construction; only CancelChange can be set afterwards.
            this.PropertyName = propertyName;
        }

        #endregion
    }
}

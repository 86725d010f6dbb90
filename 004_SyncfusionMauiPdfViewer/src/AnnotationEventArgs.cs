using System;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Provides data for annotation events.
    /// </summary>
    public partial class AnnotationEventArgs : EventArgs
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets the Annotation for the instance.
        /// </summary>
        public Annotation Annotation { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AnnotationEventArgs"/> class.
        /// </summary>
        /// <param name="annotation">Annotation for the instance.</param>
        internal AnnotationEventArgs(Annotation annotation)
        {
            // The setter is public, so a handler can replace the instance that later subscribers
            // receive.
            this.Annotation = annotation;
        }

        #endregion
    }
}

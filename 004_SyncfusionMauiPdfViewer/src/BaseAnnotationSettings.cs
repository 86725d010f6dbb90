namespace Syncfusion.Maui.PdfViewer
{
    using System.Diagnostics;

    /// <summary>
    /// Basic annotation settings class to provide common properties like IsLocked for all annotations.
    /// </summary>
    public class BaseAnnotationSettings
    {
        #region Fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isLocked;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets whether to lock the annotation.
        /// </summary>
        public bool IsLocked
        {
            set
            {
                // No change event is raised, so a new lock state takes effect only where the value
                // is read later.
                if (isLocked != value)
                {
                    isLocked = value;
                }
            }
        }

        #endregion
    }
}

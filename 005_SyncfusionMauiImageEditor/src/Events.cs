using System;
using System.Diagnostics;
using System.Linq;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// EventArgs used when an annotation is selected.
    /// </summary>
    public class AnnotationSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the annotation shape that is selected.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ImageEditorAnnotationSettings? annotationSettings;

        /// <summary>
        /// Gets the selected annotation.
        /// </summary>
        public ImageEditorAnnotationSettings? AnnotationSettings
        {
            // Null when no settings were attached. The setter is public, so one handler can
            // replace the value that later handlers of the same event see.
            get
            {
                return annotationSettings;
            }

            set
            {
                annotationSettings = value;
            }
        }
    }

    /// <summary>
    /// EventArgs used when an annotation is unselected.
    /// </summary>
    public class AnnotationUnselectedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the annotation setting that is unselected.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ImageEditorAnnotationSettings? annotationSettings;

        /// <summary>
        /// Gets the annotation that is unselected from the editor area.
        /// </summary>
        public ImageEditorAnnotationSettings? AnnotationSettings
        {
            // Null when no settings were attached. As with the selected event, handlers can
            // overwrite it.
            get
            {
                return annotationSettings;
            }

            set
            {
                annotationSettings = value;
            }
        }
    }
}

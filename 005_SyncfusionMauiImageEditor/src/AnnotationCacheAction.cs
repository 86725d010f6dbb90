using UIKit;
using static Microsoft.Maui.Controls.VisualStateManager;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Represent the annotation cache action.
    /// </summary>
    internal enum AnnotationCacheAction
    {
        /// <summary>
        /// Add action.
        /// </summary>
        Add,

        /// <summary>
        /// Remove action.
        /// </summary>
        Remove,

        /// <summary>
        /// Property change action.
        /// </summary>
        PropertyChange
    }
}

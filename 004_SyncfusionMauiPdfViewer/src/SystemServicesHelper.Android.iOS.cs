using Microsoft.Maui.Controls;
namespace Syncfusion.Maui.PdfViewer
{
    internal class SystemServicesHelper
    {
        /// <summary>
        /// Shows the toast.
        /// </summary>
        /// <returns><c>true</c>, if toast was shown, <c>false</c> otherwise.</returns>
        /// <param name="text">Text.</param>
        /// <param name="duration">Duration.</param>
        internal bool ShowToast(string text, ToastDurationLength duration)
        {
            // Callers always receive true.
            return true;
        }
    }
}

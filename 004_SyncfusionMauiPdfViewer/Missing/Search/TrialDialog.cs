using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The alert that tells the user the viewer runs without a registered licence, shown on the
    /// page of the app's window.
    /// </summary>
    internal class TrialDialog
    {
        internal const string Title = "Trial version";

        internal const string Message = "This PDF viewer runs without a registered licence key.";

        internal static TrialDialog? Instance { get; } = new TrialDialog();

        /// <summary>Shows the alert; the task ends when the user dismisses it.</summary>
        internal Task ShowTrialAlert()
        {
            var page = Application.Current?.Windows.FirstOrDefault()?.Page;
            return page?.DisplayAlertAsync(Title, Message, "OK") ?? Task.CompletedTask;
        }
    }
}

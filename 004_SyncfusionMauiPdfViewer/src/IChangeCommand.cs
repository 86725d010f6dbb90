using System.Runtime.CompilerServices;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Defines methods for performing undo and redo actions in a PDF viewer.
    /// </summary>
    internal interface IChangeCommand
    {
        /// <summary>
        /// Performs the Redo operation, restoring the last undone action.
        /// </summary>
        void Redo();

        /// <summary>
        /// Performs the Undo operation, reverting the last change.
        /// </summary>
        void Undo();
    }
}

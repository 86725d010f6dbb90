using System.Windows.Input;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class CalvaRo
    {
        private Command? undoCommand;

        private Command? redoCommand;

        /// <summary>Gets the command that undoes the last change.</summary>
        public ICommand UndoCommand => this.undoCommand ??= new Command(this.Undo);

        /// <summary>Gets the command that redoes the last change undone.</summary>
        public ICommand RedoCommand => this.redoCommand ??= new Command(this.Redo);

        /// <summary>Records a change to be undone; the changes undone before it can no longer be redone.</summary>
        internal void RegisterChange(IChangeCommand command)
        {
            this.ChangeTracker.RegisterChange(command);
        }
    }
}

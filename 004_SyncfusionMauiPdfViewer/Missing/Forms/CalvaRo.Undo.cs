using System.Windows.Input;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class CalvaRo
    {
        private Command? undoCommand;

        private Command? redoCommand;

        /// <summary>Gets the command that undoes the last change.</summary>
        public ICommand UndoCommand => this.undoCommand ??= new Command(() =>
        {
            this.ChangeTracker.Undo();
            this.UpdateChangeCounts();
        });

        /// <summary>Gets the command that redoes the last change undone.</summary>
        public ICommand RedoCommand => this.redoCommand ??= new Command(() =>
        {
            this.ChangeTracker.Redo();
            this.UpdateChangeCounts();
        });

        /// <summary>Keeps the changes that can be undone and redone.</summary>
        internal ChangeTracker ChangeTracker { get; } = new ChangeTracker();

        /// <summary>Records a change to be undone; the changes undone before it can no longer be redone.</summary>
        internal void RegisterChange(IChangeCommand command)
        {
            this.ChangeTracker.RegisterChange(command);
            this.UpdateChangeCounts();
        }

        private void UpdateChangeCounts()
        {
            this.UndoCount = this.ChangeTracker.UndoStack.Count;
            this.RedoCount = this.ChangeTracker.RedoStack.Count;
        }
    }
}

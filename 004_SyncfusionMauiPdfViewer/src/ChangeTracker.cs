using System.Collections.Generic;
using System.ComponentModel;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represent the command for changing the annotations in UI.
    /// </summary>
    internal class ChangeTracker : INotifyPropertyChanged
    {
        /// <summary> 
        ///  Represent the Undo-stack which contain annotation and proprty change collection. 
        /// </summary> 
        internal Stack<IChangeCommand> UndoStack = new Stack<IChangeCommand>();

        /// <summary>
        /// Represent the Redo-stack which contain annotation and proprty change collection.
        /// </summary>
        internal Stack<IChangeCommand> RedoStack = new Stack<IChangeCommand>();

        /// <summary>
        /// These backing fields are only written. The CanUndo and CanRedo setters store here and
        /// raise PropertyChanged on every assignment, even when the value is unchanged.
        /// </summary>
        bool canUndo = false;
        bool canRedo = false;


        /// <summary>
        /// Property change call
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Gets or sets a values indicating whether the current operation is undo or redo operation.
        /// </summary>
        internal bool UndoRedoOperationInProgress { set; private get; }

        /// <summary>
        /// Gets or sets a values indicating whether we can perform undo or not
        /// </summary>
        internal bool CanUndo { set { this.canUndo = value; this.OnPropertyChanged("CanUndo"); } }

        /// <summary>
        /// Gets or sets a values indicating whether we can perform redo or not
        /// </summary>
        internal bool CanRedo { set { this.canRedo = value; this.OnPropertyChanged("CanRedo"); } }

        /// <summary>
        /// Gets a value indicating whether a bulk form field change (Ex: OnFormVisualizationStateChanged change) is in progress.
        /// </summary>
        internal bool IsBulkFormChangeInProgress { get; private set; }

        /// <summary>
        /// Initializes an instance of <see cref="ChangeTracker"/>
        /// </summary>
        public ChangeTracker()
        {
        }

        /// <summary>
        /// Property changed method.
        /// </summary>
        /// <param name="propertyName">Changed property.</param>
        private void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        /// <summary>
        /// Undo the Annotations.
        /// </summary>
        internal void Undo()
        {
            // Set before the command runs, so changes raised while undoing reach RegisterChange
            // and are dropped instead of being pushed as new history.
            this.UndoRedoOperationInProgress = true;
            if (this.UndoStack != null && this.UndoStack.Count > 0)
            {
                IChangeCommand item = this.UndoStack.Pop();
                // The command moves to the redo stack before its Undo runs, so the stacks are
                // already in their final state while it executes.
                this.RedoStack.Push(item);                
                item.Undo();
            }

            // Both flags are refreshed on every call, even when there was nothing to undo, so
            // listeners are notified each time.
            this.UpdateCanUndo();
            this.UpdateCanRedo();
            this.UndoRedoOperationInProgress = false;            
        }

        /// <summary>
        /// Redo the Annotations.
        /// </summary>
        internal void Redo()
        {
            // This mirrors Undo: the flag blocks re-recording while the command reapplies its
            // change.
            this.UndoRedoOperationInProgress = true;
            if (this.RedoStack != null && this.RedoStack.Count > 0)
            {
                IChangeCommand item = this.RedoStack.Pop();
                this.UndoStack.Push(item);                
                item.Redo();
            }
            this.UpdateCanUndo();
            this.UpdateCanRedo();
            this.UndoRedoOperationInProgress = false;            
        }

        /// <summary>
        /// Updating undo status
        /// </summary>
        private void UpdateCanUndo()
        {
            if (this.UndoStack != null)
            {
                this.CanUndo = this.UndoStack.Count > 0 ? true : false;
            }
            else
            {
                this.CanUndo = false;
            }
        }

        /// <summary>
        /// Updating redo status
        /// </summary>
        private void UpdateCanRedo()
        {
            if (this.RedoStack != null)
            {
                this.CanRedo = this.RedoStack.Count > 0 ? true : false;
            }
            else
            {
                this.canRedo = false;
            }
        }
        /// <summary>
        /// Register annotation change and do the change on annotation.
        /// </summary>
        /// <param name="command">The change command to register.</param>
        internal void RegisterChange(IChangeCommand command)
        {
            // A null command is ignored and leaves both stacks unchanged.
            if (command == null)
                return;
            // Changes made while an undo or redo is in progress are not recorded.
            if (!this.UndoRedoOperationInProgress)
            {
                this.UndoStack.Push(command);
                this.UpdateCanUndo();
                // Any new change discards the redo history, so steps undone before it can no
                // longer be redone.
                if (this.RedoStack != null && this.RedoStack.Count > 0)
                {
                    this.RedoStack.Clear();
                }
                this.UpdateCanRedo(); 
            }
        }


        /// <summary>
        /// Clears the saved annotattion history.
        /// </summary>
        internal void ClearStacks()
        {
            // Notifications are raised only for a stack that actually held items.
            if (this.UndoStack!= null && this.UndoStack.Count > 0)
            {
                this.UndoStack.Clear();
                this.UpdateCanUndo();
            }

            if (this.RedoStack != null && this.RedoStack.Count > 0)
            {
                this.RedoStack.Clear();
                this.UpdateCanRedo();
            }
        }
    }

}

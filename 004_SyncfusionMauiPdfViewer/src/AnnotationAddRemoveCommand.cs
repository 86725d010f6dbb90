using System;
using System.Collections.Generic;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a command for adding and removing annotations.
    /// This command supports undo and redo operations for both single and multiple annotations.
    /// </summary>
    internal class AnnotationAddRemoveCommand : IChangeCommand
    {
        /// <summary>
        /// The annotation associated with this command.
        /// </summary>
        Annotation? annotation;

        /// <summary>
        /// The list of annotations associated with this command.
        /// </summary>
        List<Annotation>? annotations;

        /// <summary>
        /// Callback to execute when undoing the addition/removal of a single annotation.
        /// </summary>
        readonly Action<Annotation>? annotationUndoCallBack;

        /// <summary>
        /// Callback to execute when redoing the addition/removal of a single annotation.
        /// </summary>
        readonly Action<Annotation>? annotationRedoCallBack;

        /// <summary>
        /// Callback to execute when undoing the addition/removal of multiple annotations.
        /// </summary>
        readonly Action<List<Annotation>>? annotationsUndoCallBack;

        /// <summary>
        /// Callback to execute when redoing the addition/removal of multiple annotations.
        /// </summary>
        readonly Action<List<Annotation>>? annotationsRedoCallBack;

        /// <summary>
        /// Initializes a new instance of the <see cref="AnnotationAddRemoveCommand"/> class.
        /// </summary>
        /// <param name="annotation">The annotation to be executed.</param>
        /// <param name="undoCallBack">The callback to be executed when undoing.</param>
        /// <param name="redoCallBack">The callback to be executed when redoing.</param>
        internal AnnotationAddRemoveCommand(Annotation annotation, Action<Annotation>? undoCallBack, Action<Annotation>? redoCallBack)
        {
            // In this single-annotation form the list fields stay null, so Undo and Redo fall
            // through to the single callbacks. The command itself does not know whether it is an
            // add or a remove; the callbacks decide.
            this.annotation = annotation;
            this.annotationUndoCallBack = undoCallBack;
            this.annotationRedoCallBack = redoCallBack;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AnnotationAddRemoveCommand"/> class.
        /// </summary>
        /// <param name="annotations">The list of annotations to be executed.</param>
        /// <param name="undoCallBack">The callback to be executed when undoing.</param>
        /// <param name="redoCallBack">The callback to be executed when redoing.</param>
        internal AnnotationAddRemoveCommand(List<Annotation> annotations, Action<List<Annotation>>? undoCallBack, Action<List<Annotation>>? redoCallBack)
        {
            // The list is stored by reference, so any later change to it by the caller is also
            // seen by Undo and Redo.
            this.annotations = annotations;
            this.annotationsUndoCallBack = undoCallBack;
            this.annotationsRedoCallBack = redoCallBack;
        }

        /// <summary>
        /// Executes Redo command.
        /// </summary>
        public void Redo()
        {
            // The list form is checked first. If the needed callback is null, Redo does nothing
            // and raises no error.
            if(this.annotations != null && this.annotationsRedoCallBack != null)
            {
                this.annotationsRedoCallBack(this.annotations);
            }
            else if (this.annotation != null && this.annotationRedoCallBack != null)
            {
                this.annotationRedoCallBack(this.annotation);
            }
        }

        /// <summary>
        /// Executes Undo command.
        /// </summary>
        public void Undo()
        {
            // Undo follows the same order as Redo. With a null callback it is a silent no-op.
            if(this.annotations != null && this.annotationsUndoCallBack != null)
            {
                this.annotationsUndoCallBack(this.annotations);
            }
            else if (this.annotation != null && this.annotationUndoCallBack != null)
            {
                this.annotationUndoCallBack(this.annotation);
            }
        }
    }
}

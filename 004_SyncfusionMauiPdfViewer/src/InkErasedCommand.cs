using System;
using System.Collections.Generic;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a command that reverses an ink points's change during undo and reapplies it during redo.
    /// </summary>
    internal class InkErasedCommand : IChangeCommand
    {
        /// <summary>
        /// Each entry of oldValues and newValues has the shape of an InkAnnotation points
        /// collection: a list of strokes, each a flat list of x,y floats.
        /// </summary>
        private List<InkAnnotation> inkAnnotations;
        private List<List<List<float>>> oldValues;
        private List<List<List<float>>> newValues;
        /// <summary>
        /// The undo and redo paths take separate callbacks, each receiving an Annotation.
        /// </summary>
        private Action<Annotation> annotationUndoCallBack;
        private Action<Annotation> annotationRedoCallBack;

        /// <summary>
        /// Initializes a new instance of the <see cref="InkErasedCommand"/> class.
        /// </summary>
        /// <param name="annotations">Erased ink annotations</param>
        /// <param name="oldValues">Points before erasing</param>
        /// <param name="newValues">Points after erasing</param>
        /// <param name="annotationUndoCallBack">Callback for undo</param>
        /// <param name="annotationRedoCallBack">Callback for redo</param>
        public InkErasedCommand(List<InkAnnotation> annotations, List<List<List<float>>> oldValues, List<List<List<float>>> newValues, Action<Annotation> annotationUndoCallBack, Action<Annotation> annotationRedoCallBack)
        {
            // The lists are kept by reference, not copied, so later edits to them change what this
            // command holds.
            this.annotationUndoCallBack = annotationUndoCallBack;
            this.annotationRedoCallBack = annotationRedoCallBack;
            this.inkAnnotations = annotations;
            this.oldValues = oldValues;
            this.newValues = newValues;
        }

        /// <summary>
        /// Redo the change made in UI
        /// </summary>
        public void Redo()
        {
            for (int i = 0; i < this.inkAnnotations.Count; i++)
            {
                this.inkAnnotations[i].PointsCollection = this.newValues[i];
                this.inkAnnotations[i].SetBoundsFromPointsCollection(this.newValues[i]);
                this.annotationRedoCallBack(this.inkAnnotations[i]);
            }
        }

        /// <summary>
        /// Undo the change made in UI
        /// </summary>
        public void Undo()
        {
            for (int i = 0; i < this.inkAnnotations.Count; i++)
            {
                this.inkAnnotations[i].PointsCollection = this.oldValues[i];
                this.inkAnnotations[i].SetBoundsFromPointsCollection(this.oldValues[i]);
                this.annotationUndoCallBack(this.inkAnnotations[i]);
            }
        }
    }
}

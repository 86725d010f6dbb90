// The layout over the image that holds its annotations (shapes, texts and custom views) on a
// canvas, with the selection and crop frames, as ImageLayout uses it; and the records of the
// annotations it keeps in their stacking order (AnnotationBase).
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.ImageEditor
{
    /// <summary>
    /// Holds the annotations of the image and selects, orders and removes them; the pointer's events
    /// on it go to the annotation under the pointer, or to the one being drawn.
    /// </summary>
    internal class AnnotationsLayout : ImageEditorLayoutBase, IAnnotationLayout, IDisposable, ITouchListener
    {
        private readonly IImageEditor imageEditorInfo;

        private readonly IToolbarActions toolbarActions;

        private IAnnotationView? touchedAnnotation;

        private DateTime lastTap;

        private Point lastTapPoint;

        internal AnnotationsLayout(IImageEditor imageEditorInfo, IToolbarActions toolbarActions)
        {
            this.imageEditorInfo = imageEditorInfo;
            this.toolbarActions = toolbarActions;
            this.CanvasView.Children.Add(this.SelectionView);
            this.CanvasView.Children.Add(this.CropView);
            this.Children.Add(this.CanvasView);
        }

        /// <summary>Gets the canvas the annotation views are on.</summary>
        internal CanvasView CanvasView { get; } = new CanvasView();

        /// <summary>Gets the frame of a lasso selection.</summary>
        internal SelectionView SelectionView { get; } = new SelectionView();

        /// <summary>Gets the crop frame of the canvas.</summary>
        internal CropLayer CropView { get; } = new CropLayer() { IsVisible = false };

        /// <summary>Gets the layout of the crop frame: this layout.</summary>
        internal AnnotationsLayout CropLayout => this;

        internal CButtonsLayout CButtonsLayout { get; } = new CButtonsLayout();

        /// <summary>Gets the records of the annotations, from the back one to the front one.</summary>
        internal List<AnnotationBase> AnnotationCollection { get; } = new List<AnnotationBase>();

        /// <summary>Gets the annotations an undo or redo step brought back.</summary>
        internal List<IAnnotationView> ActionChildren { get; } = new List<IAnnotationView>();

        internal Size AvailableSize { get; set; }

        internal bool RotateTapped { get; set; }

        internal bool IsEditing { get; set; }

        internal bool IsCroppingInitialized { get; set; }

        internal IAnnotationView? SelectedAnnotation { get; private set; }

        internal object? SelectedAnnotationID => this.SelectedAnnotation?.AnnotationId;

        internal IEnumerable<View> AnnotationViews => this.AnnotationCollection.Select(annotation => (View)annotation.View);

        internal List<View> CustomViews => this.AnnotationCollection.Select(annotation => annotation.View).OfType<CustomViewLayout>().Select(view => view.CustomView).ToList();

        void IAnnotationLayout.ResetPathSelection() => this.SelectAnnotation(null);

        int IAnnotationLayout.GetCurrentZIndex(View child) => this.AnnotationCollection.FirstOrDefault(annotation => annotation.View == child)?.ZIndex ?? this.AnnotationCollection.Count;

        /// <summary>Gets where the image lies in this layout: where its image layout shows it.</summary>
        public Rect ImageFrame => (this.Parent as ImageLayout)?.ImageFrame ?? Rect.Zero;

        public Size ImageSize => (this.Parent as ImageLayout)?.PixelSize ?? Size.Zero;

        /// <summary>
        /// Sends the pointer to the annotation being drawn, else to the front annotation under it,
        /// which a press selects; a press on no annotation clears the selection, and a second tap
        /// in the same place soon after the first is a double tap.
        /// </summary>
        void ITouchListener.OnTouch(Core.Internals.PointerEventArgs e)
        {
            if (e.Action == Core.Internals.PointerActions.Pressed)
            {
                this.touchedAnnotation = this.SelectedAnnotation is ShapeView { IsDrawing: true } drawing ? drawing
                    : this.AnnotationCollection.LastOrDefault(annotation => annotation.View.AnnotationBounds.Contains(e.TouchPoint))?.View;
                this.SelectAnnotation(this.touchedAnnotation?.AnnotationId);
                bool isDoubleTap = DateTime.UtcNow - this.lastTap < TimeSpan.FromMilliseconds(500) && this.lastTapPoint.Distance(e.TouchPoint) < AnnotationGesture.HandleSize;
                this.lastTap = isDoubleTap ? DateTime.MinValue : DateTime.UtcNow;
                this.lastTapPoint = e.TouchPoint;
                if (isDoubleTap)
                {
                    this.touchedAnnotation?.OnDoubleTap();
                }
            }

            (this.touchedAnnotation as ITouchListener)?.OnTouch(e);
            if (e.Action is Core.Internals.PointerActions.Released or Core.Internals.PointerActions.Cancelled)
            {
                this.touchedAnnotation = null;
            }
        }

        internal void AddAnnotation(AnnotationShape shapeType, ImageEditorShapeSettings shapeSettings, AnnotationCache annotationCache) =>
            this.Add(new ShapeView(this, shapeType, shapeSettings ?? new ImageEditorShapeSettings(), this.imageEditorInfo, this.toolbarActions, annotationCache), annotationCache);

        internal void AddText(string text, ImageEditorTextSettings textSettings, AnnotationCache annotationCache) =>
            this.Add(new TextView(this, this.imageEditorInfo, text, textSettings ?? new ImageEditorTextSettings(), annotationCache, this.toolbarActions), annotationCache);

        internal void AddCustomView(View customView, ImageEditorAnnotationSettings annotationSettings, AnnotationCache annotationCache) =>
            this.Add(new CustomViewLayout(this, customView, this.imageEditorInfo, annotationSettings ?? new ImageEditorAnnotationSettings(), this.toolbarActions, annotationCache), annotationCache);

        /// <summary>Removes the annotation of the id, or the selected one; an undo step records a removal asked for.</summary>
        internal void DeleteAnnotation(bool isDelete, object shapeId, EditorAction? editorAction)
        {
            object? id = shapeId ?? this.SelectedAnnotationID;
            AnnotationBase? annotation = this.AnnotationCollection.FirstOrDefault(item => item.ID.Equals(id));
            if (annotation == null)
            {
                return;
            }

            if (isDelete)
            {
                annotation.View.PushRemoveUndoAction();
            }

            this.Remove(annotation);
        }

        /// <summary>Removes every annotation, as one undo step.</summary>
        internal void ClearAnnotations()
        {
            if (this.AnnotationCollection.Count == 0)
            {
                return;
            }

            List<AnnotationCache> removed = this.AnnotationCollection.Select(annotation => annotation.View.CreateAnnotationCache(AnnotationCacheAction.Remove)).ToList();
            this.AnnotationCollection.ToList().ForEach(this.Remove);
            this.toolbarActions.PushUndoStack(new EditorAction() { ActionState = ActionState.Annotations, Annotations = removed }, false);
        }

        /// <summary>Selects the annotation of the id; null clears the selection.</summary>
        internal void SelectAnnotation(object? annotationID)
        {
            IAnnotationView? annotation = this.AnnotationCollection.FirstOrDefault(item => item.ID.Equals(annotationID))?.View;
            if (annotation == this.SelectedAnnotation)
            {
                return;
            }

            IAnnotationView? previous = this.SelectedAnnotation;
            this.SelectedAnnotation = annotation;
            previous?.EnableEditing(false, false, true, false);
            previous?.RaiseAnnotationSelectedEvents(false);
            annotation?.EnableEditing(true, false, true, false);
            annotation?.RaiseAnnotationSelectedEvents(true);
        }

        /// <summary>Gives the selected annotation its new place in the stack and orders the views by it.</summary>
        internal void UpdateZIndex(short firstIndex, short secondIndex, bool isForward)
        {
            AnnotationBase? selected = this.AnnotationCollection.FirstOrDefault(item => item.View == this.SelectedAnnotation);
            if (selected != null)
            {
                selected.ZIndex = isForward ? Math.Max(firstIndex, secondIndex) : Math.Min(firstIndex, secondIndex);
            }

            this.OrderAnnotations();
        }

        /// <summary>
        /// Puts back or takes away the annotations of an undo or redo step, or gives an annotation back
        /// the state it had; the step then holds the state it replaced, for the way back.
        /// </summary>
        internal void UndoRedoShape(EditorAction editorAction, bool isUndo)
        {
            List<AnnotationCache> caches = editorAction.Annotations ?? [editorAction.AnnotationCache];
            for (int index = 0; index < caches.Count; index++)
            {
                AnnotationCache cache = caches[index];
                AnnotationBase? annotation = this.AnnotationCollection.FirstOrDefault(item => item.ID.Equals(cache.AnnotationId));
                bool isAdded = cache.CacheAction == AnnotationCacheAction.PropertyChange || (cache.CacheAction == AnnotationCacheAction.Remove) == isUndo;
                if (annotation != null)
                {
                    caches[index] = annotation.View.CreateAnnotationCache(cache.CacheAction);
                    this.Remove(annotation);
                }

                if (isAdded)
                {
                    this.Restore(cache);
                }
            }

            if (editorAction.Annotations == null)
            {
                editorAction.AnnotationCache = caches[0];
            }
        }

        /// <summary>Mirrors the annotations with the image.</summary>
        internal void FlipAnnotations(Size viewSize, ImageFlipDirection flipDirection)
        {
            foreach (AnnotationBase annotation in this.AnnotationCollection)
            {
                annotation.View.TransformView(0, flipDirection);
            }
        }

        /// <summary>Turns the annotations with the image, clockwise.</summary>
        internal void RotateAnnotations(double rotation)
        {
            foreach (AnnotationBase annotation in this.AnnotationCollection)
            {
                annotation.View.TransformView(rotation, null);
            }
        }

        internal void UpdateLayout() => ((IView)this).InvalidateMeasure();

        /// <summary>Shows the selection frame again after the image was mirrored.</summary>
        internal void ToggleView() => this.SelectionView.IsVisible = !this.SelectionView.IsVisible;

        internal void UpdatePathSelection(bool isToggleView) => this.SelectAnnotation(null);

        internal void InvalidateMeasureContent()
        {
            foreach (AnnotationBase annotation in this.AnnotationCollection)
            {
                switch (annotation.View)
                {
                    case SfDrawableView drawable:
                        drawable.InvalidateDrawable();
                        break;
                    case Syncfusion.Maui.Core.SfView view:
                        view.InvalidateDrawable();
                        break;
                }
            }
        }

        internal List<AnnotationDetails> GetAnnotationDetails() => this.AnnotationCollection.Select(annotation => annotation.GetDetails()).ToList();

        internal void LoadAnnotations(List<AnnotationDetails>? annotations)
        {
            foreach (AnnotationDetails details in annotations ?? [])
            {
                this.Restore(SerializationHelper.GetAnnotationCache(details));
            }
        }

        public void Dispose()
        {
            this.SelectAnnotation(null);
            this.AnnotationCollection.Clear();
            this.CanvasView.Children.Clear();
        }

        /// <summary>Puts an annotation back from its record.</summary>
        private void Restore(AnnotationCache cache)
        {
            switch (cache.ShapeType)
            {
                case AnnotationShape.Text:
                    this.AddText(cache.Text ?? string.Empty, (ImageEditorTextSettings)cache.AnnotationSettings, cache);
                    break;
                case AnnotationShape.CustomView:
                    this.AddCustomView(cache.CustomView!, cache.AnnotationSettings, cache);
                    break;
                default:
                    this.AddAnnotation(cache.ShapeType, (ImageEditorShapeSettings)cache.AnnotationSettings, cache);
                    break;
            }
        }

        private void Add(View view, AnnotationCache? annotationCache)
        {
            IAnnotationView annotation = (IAnnotationView)view;
            short zIndex = annotationCache != null ? (short)annotationCache.CurrentZIndex : (short)(this.AnnotationCollection.Count == 0 ? 0 : this.AnnotationCollection.Max(item => item.ZIndex) + 1);
            this.AnnotationCollection.Add(new AnnotationBase(annotation) { ZIndex = zIndex });
            this.CanvasView.Children.Insert(this.CanvasView.Children.IndexOf(this.SelectionView), view);
            this.OrderAnnotations();
            if (annotationCache == null)
            {
                this.SelectAnnotation(annotation.AnnotationId);
            }
        }

        private void Remove(AnnotationBase annotation)
        {
            if (annotation.View == this.SelectedAnnotation)
            {
                this.SelectAnnotation(null);
            }

            this.AnnotationCollection.Remove(annotation);
            this.CanvasView.Children.Remove((View)annotation.View);
            (annotation.View as IDisposable)?.Dispose();
        }

        private void OrderAnnotations()
        {
            List<AnnotationBase> ordered = this.AnnotationCollection.OrderBy(annotation => annotation.ZIndex).ToList();
            this.AnnotationCollection.Clear();
            this.AnnotationCollection.AddRange(ordered);
            foreach (AnnotationBase annotation in ordered)
            {
                ((View)annotation.View).ZIndex = annotation.ZIndex;
            }
        }
    }

    /// <summary>The canvas of the annotations: they, the selection frame and the crop frame lie on it.</summary>
    internal class CanvasView : ImageEditorLayoutBase
    {
        internal bool IsSelected { get; set; }

        internal bool IsToolbarEnabled { get; set; }

        /// <summary>Gets or sets a value indicating whether the canvas takes a new size on its next layout.</summary>
        internal bool SetRect { get; set; }

        internal new Task InvalidateMeasure()
        {
            this.SetRect = false;
            ((IView)this).InvalidateMeasure();
            return Task.CompletedTask;
        }
    }

    /// <summary>The frame of a lasso selection, from where it started to where it ended.</summary>
    internal class SelectionView : SfDrawableView
    {
        internal Point SelectedStartPoint { get; set; }

        internal Point SelectedEndPoint { get; set; }

        internal Rect SelectionRect { get; private set; }

        /// <summary>Stops a move of the selection in progress: it stays where it is.</summary>
        internal void CancelMove()
        {
            this.SelectedEndPoint = this.SelectedStartPoint + new Size(this.SelectionRect.Width, this.SelectionRect.Height);
        }

        internal void UpdateSelectionRect(Rect rect, bool canInvalidate)
        {
            this.SelectionRect = rect;
            if (canInvalidate)
            {
                this.InvalidateDrawable();
            }
        }

        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            if (this.SelectionRect.Width > 0 && this.SelectionRect.Height > 0)
            {
                canvas.StrokeColor = Colors.White;
                canvas.StrokeDashPattern = [4, 4];
                canvas.DrawRectangle(this.SelectionRect);
            }
        }
    }

    /// <summary>The state of the crop and rotate buttons.</summary>
    internal class CButtonsLayout
    {
        internal bool IsCropViewClicked { get; set; }

        internal bool IsRotateViewClicked { get; set; }

        internal CurrentToolbar DrawerType { get; set; }
    }

    /// <summary>The record of an annotation: its view, id, kind and place in the stack.</summary>
    internal class AnnotationBase
    {
        internal AnnotationBase(IAnnotationView view)
        {
            this.View = view;
        }

        internal IAnnotationView View { get; private set; }

        internal object ID => this.View.AnnotationId;

        internal AnnotationShape AnnotationType => this.View.AnnotationShape;

        internal short ZIndex { get; set; }

        internal bool IsShapeSelected { get; set; }

        internal bool IsStraightLine => this.AnnotationType is AnnotationShape.Line or AnnotationShape.Dotted;

        /// <summary>Draws the annotation's view again as the kind of annotation it is.</summary>
        internal void CreateAnnotationView(AnnotationShape annotationType) => this.View.UpdateAnnotationSettingsChange(nameof(AnnotationType), annotationType);

        internal AnnotationDetails GetDetails() => SerializationHelper.GetAnnotationDetails(this.View);
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Annotations;
using Syncfusion.Maui.Core.Internals;
using Point = Microsoft.Maui.Graphics.Point;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class AnnotationContainerExt
    {
        private readonly Dictionary<StampAnnotationBase, IDispatcherTimer> stampTimers = new Dictionary<StampAnnotationBase, IDispatcherTimer>();

        private TapGestureRecognizer doubleTapRecognizer;

        private TouchData touchDataStore;

        /// <summary>The selected annotation's bounds changed during the touch under way (moved or resized).</summary>
        private bool boundsChanged;

        /// <summary>The viewport manager of the pages.</summary>
        internal ViewportManager ViewportManager => this.viewportManager;

        /// <summary>The annotation mode the layer is in.</summary>
        internal AnnotationMode AnnotationMode => this.annotationMode;

        /// <summary>False lets touches pass through the layer.</summary>
        internal bool IsHitTestVisible
        {
            get => !this.InputTransparent;
            set => this.InputTransparent = !value;
        }

        /// <summary>True once the page's annotations changed.</summary>
        internal bool IsDirty { get; set; }

        /// <summary>True while ink is being placed as a signature.</summary>
        internal bool IsInkSignature { get; set; }

        /// <summary>True while a handwritten signature is being placed.</summary>
        internal bool IsHandwrittenSignature { get; set; }

        /// <summary>True while a stamp is being placed as a signature.</summary>
        internal bool IsStampSignature { get; set; }

        /// <summary>The appearance chosen for the signature being placed, or null.</summary>
        internal View SignatureAppearance { get; set; }

        /// <summary>The page was tapped while free text was being added.</summary>
        internal bool IsCanvasTapped { get; set; }

        /// <summary>The page was double-tapped while free text was being added.</summary>
        internal bool PageDoubleTapped { get; set; }

        /// <summary>The colours programmatic highlights take.</summary>
        internal HighlightColorMap ProgrammaticHighlight { get; } = new HighlightColorMap();

        /// <summary>True while a free text annotation on the page is being edited.</summary>
        internal bool IsFreeTextEditing => this.Children.OfType<FreeTextAnnotationView>().Any(view => view.IsInEditingMode);

        /// <summary>The ink canvas drawing on the page, or null.</summary>
        internal InkCanvasExt UnconfirmedInkCanvas => this.Children.OfType<InkCanvasExt>().LastOrDefault();

        /// <summary>True while ink is being drawn on the page.</summary>
        internal bool IsInkAddInProgress => this.UnconfirmedInkCanvas != null;

        /// <summary>True when the selected annotation was moved or resized during the touch.</summary>
        internal bool IsBoundsChanged => this.boundsChanged;

        /// <summary>The pointers down on the layer.</summary>
        private TouchData touchData => this.touchDataStore ??= new TouchData(this);

        /// <summary>Page pixels per page point at the viewer's zoom.</summary>
        private float Scale => (float)AnnotationConstants.ZoomFactor * (this.GetViewer()?.Renderer ?? AnnotationRenderer.Unzoomed).ZoomLevel;

        /// <summary>
        /// Puts the annotation the user added on the page, which then counts as changed.
        /// </summary>
        internal void AddToPage(Annotation annotation)
        {
            annotation.PageNumber = this.PageNumber;
            this.ShowAnnotation(annotation);
            this.Settings.AnnotationAddedToPage(this.PageNumber);
            this.IsDirty = true;
        }

        /// <summary>
        /// Shows the annotation on the page; its view is made when it has none.
        /// </summary>
        internal void ShowAnnotation(Annotation annotation)
        {
            annotation.View ??= annotation switch
            {
                InkAnnotation ink => new InkAnnotationView(ink, this.GetViewer(), this.Scale),
                ShapeAnnotation shape => new ShapeAnnotationView(shape, this.Scale),
                FreeTextAnnotation freeText => new FreeTextAnnotationView(freeText, this.Settings, this.viewportManager),
                TextMarkupAnnotation => new TextMarkupAnnotationView(annotation, this.Settings),
                StickyNoteAnnotation note => new StickyNoteAnnotationView(note, this.Settings),
                StampAnnotation => new StampAnnotationView { Annotation = annotation },
                _ => null,
            };

            if (annotation.View != null && !this.Children.Contains(annotation.View))
            {
                this.AddAnnotation(annotation);
            }
        }

        /// <summary>Starts editing the free text view's text on this layer.</summary>
        internal void EditFreeText(FreeTextAnnotationView view)
        {
            this.Settings.CurrentInteraction = Enums.Interaction.FreeText;
            this.EnableEditingMode(view);
            view.editor.Unfocused -= this.Editor_Unfocused;
            view.editor.Unfocused += this.Editor_Unfocused;
        }

        /// <summary>An annotation can be moved: no mode is drawing and an unlocked annotation is selected.</summary>
        private bool OnMoveMode() => this.annotationMode == AnnotationMode.None && this.SelectedAnnotation is Annotation annotation && !annotation.IsLocked;

        /// <summary>
        /// Attaches the double tap while no annotation mode takes the touches, and keeps the selection
        /// canvas on the layer.
        /// </summary>
        private void UpdateAnnotationGestures()
        {
            this.EnsureAnnotationCanvas();
            if (this.doubleTapRecognizer == null)
            {
                this.doubleTapRecognizer = new TapGestureRecognizer { NumberOfTapsRequired = 2 };
                this.doubleTapRecognizer.Tapped += (sender, e) =>
                {
                    var point = e.GetPosition(this) ?? Point.Zero;
                    this.OnDoubleTap(new TapEventArgs(new List<Microsoft.Maui.TouchPoint> { new Microsoft.Maui.TouchPoint(point) }, 2));
                };
            }

            this.GestureRecognizers.Remove(this.doubleTapRecognizer);
            if (this.annotationMode == AnnotationMode.None)
            {
                this.GestureRecognizers.Add(this.doubleTapRecognizer);
            }
        }

        /// <summary>Makes the canvas that shows the selection, hidden until an annotation is selected.</summary>
        private void EnsureAnnotationCanvas()
        {
            if (this.annotationCanvas == null)
            {
                this.annotationCanvas = new AnnotationCanvas { IsVisible = false, InputTransparent = true };
                this.Add(this.annotationCanvas);
            }
        }

        /// <summary>Starts a timer that keeps the stamp's view current while it is on the page.</summary>
        private void AddStampTimer(StampAnnotationBase stamp)
        {
            var timer = this.Dispatcher.CreateTimer();
            timer.Interval = stamp.TimerInterval;
            timer.Tick += (sender, e) => stamp.Invalidate();
            this.stampTimers[stamp] = timer;
            timer.Start();
            stamp.IsTimerEnabled = true;
        }

        private void RemoveStampTimer(StampAnnotationBase stamp)
        {
            if (this.stampTimers.Remove(stamp, out var timer))
            {
                timer.Stop();
            }

            stamp.IsTimerEnabled = false;
        }

        /// <summary>
        /// Selects the topmost visible annotation under the point, in page points, and returns it; null
        /// when there is none.
        /// </summary>
        private Annotation GetAnnotation(Point point)
        {
            var annotation = this.Children.OfType<IAnnotationView>()
                .Select(view => view.Annotation)
                .LastOrDefault(item => item != null && item.IsVisible && item.Bounds.Contains(point));
            if (annotation != null && annotation != this.SelectedAnnotation)
            {
                this.EnsureAnnotationCanvas();
                this.DeselectAndTell();
                this.SelectAnnotation(annotation);
                annotation.PropertyChanged -= this.SelectedAnnotation_PropertyChanged;
                annotation.PropertyChanged += this.SelectedAnnotation_PropertyChanged;
                this.GetViewer()?.AnnotationsLoader.OnAnnotationSelected(new AnnotationEventArgs(annotation));
            }

            return annotation;
        }

        /// <summary>
        /// The form field view under the point, in page points, or null; a tapped widget is told of
        /// the tap.
        /// </summary>
        private View GetFormFieldView(Point point)
        {
            var scaled = new Point(point.X * this.Scale, point.Y * this.Scale);
            var view = this.Children.OfType<View>()
                .Where(child => child is FormWidgetView or FormFieldView)
                .LastOrDefault(child => child.Frame.Contains(scaled));
            if (view is FormWidgetView widgetView)
            {
                widgetView.OnTap(point);
                this.GetViewer()?.AnnotationsLoader.OnFormFieldTapped(widgetView.Widget);
            }

            return view;
        }

        /// <summary>True when neither an annotation nor a form field lies under the point.</summary>
        private bool IsBackgroundClicked(Point point)
        {
            var scaled = new Point(point.X * this.Scale, point.Y * this.Scale);
            return !this.Children.OfType<IAnnotationView>().Any(view => view.Annotation != null && view.Annotation.IsVisible && view.Annotation.Bounds.Contains(point))
                && !this.Children.OfType<View>().Any(child => child is FormWidgetView or FormFieldView && child.Frame.Contains(scaled));
        }

        /// <summary>
        /// A tap while an annotation can be moved: it selects the annotation under it, or goes to the
        /// background.
        /// </summary>
        private void OnTap(TapEventArgs e)
        {
            var point = this.viewportManager?.GetScaledPoint(e.X, e.Y) ?? new Point();
            if (this.GetAnnotation(point) == null)
            {
                this.OnTappedOnBackground(e, point);
            }
            else
            {
                this.tapped?.Invoke(this, e);
            }
        }

        /// <summary>
        /// The page itself was tapped: the selection goes, form fields lose the focus, and the tap is
        /// raised.
        /// </summary>
        private void OnTappedOnBackground(EventArgs e, Point point)
        {
            this.DeselectAndTell();
            this.UnfocusFormFields();
            this.tapped?.Invoke(this, e as TapEventArgs ?? new TapEventArgs(new List<Microsoft.Maui.TouchPoint> { new Microsoft.Maui.TouchPoint(point) }));
        }

        /// <summary>Deselects the selected annotation, if any, and tells the viewer's listeners.</summary>
        private void DeselectAndTell()
        {
            if (this.SelectedAnnotation is Annotation selected)
            {
                this.DeselectAnnotation(selected);
                this.GetViewer()?.AnnotationsLoader.OnAnnotationDeselected(new AnnotationEventArgs(selected));
            }
        }

        /// <summary>Hides the selection of the free text whose text is about to be edited.</summary>
        private void HideFreeTextAnnotationSelectionBorder(FreeTextAnnotationView freeTextView)
        {
            this.EnsureAnnotationCanvas();
            freeTextView.IsSelected = false;
            if (freeTextView.Annotation is FreeTextAnnotation freeText)
            {
                freeText.SelectionBorder = null;
            }

            this.annotationCanvas.RemoveSelectionBorder();
        }

        /// <summary>A new press: the last touch's bounds change is forgotten, and the drawing is aligned to this page.</summary>
        private void ResetTouchState()
        {
            this.boundsChanged = false;
            var viewer = this.GetViewer();
            if (viewer != null)
            {
                viewer.AlignedPageNumber = this.PageNumber;
            }
        }

        /// <summary>True when the selected annotation lies wholly on the page.</summary>
        private bool IsBoundsValid(PointerEventArgs e)
        {
            if (this.SelectedAnnotation is not Annotation annotation)
            {
                return false;
            }

            var bounds = annotation.Bounds;
            return bounds.Left >= 0 && bounds.Top >= 0 && bounds.Right <= this.Width / this.Scale && bounds.Bottom <= this.Height / this.Scale;
        }

        private void SelectedAnnotation_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender == this.SelectedAnnotation && e.PropertyName == nameof(Annotation.Bounds))
            {
                this.boundsChanged = true;
            }
        }

        /// <summary>
        /// Follows which pointers are down on a layer, from the layer's Touched event.
        /// </summary>
        private sealed class TouchData
        {
            private readonly HashSet<long> pointers = new HashSet<long>();

            internal TouchData(AnnotationContainerExt container)
            {
                container.Touched += this.OnTouched;
            }

            /// <summary>How many pointers are down.</summary>
            internal int TouchCount => this.pointers.Count;

            private void OnTouched(object sender, PointerEventArgs e)
            {
                if (e.Action == PointerActions.Pressed)
                {
                    this.pointers.Add(e.PointerId);
                }
                else if (e.Action is PointerActions.Released or PointerActions.Cancelled)
                {
                    this.pointers.Remove(e.PointerId);
                }
            }
        }
    }
}

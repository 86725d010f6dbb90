using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Annotations;
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class CalvaRo
    {
        /// <summary>How near to its bottom-right corner, in page points, a press resizes the selected annotation.</summary>
        private const float ResizeThumbSize = 8;

        private ChangeTracker? changeTracker;

        private bool areAnnotationEventsHooked;

        /// <summary>The selected annotation's bounds when a drag on it began; null while none goes on.</summary>
        private RectF? dragStartBounds;

        private Point dragStartPoint;

        private bool isResizing;

        /// <summary>Occurs when an annotation was added to the document.</summary>
        public event EventHandler<AnnotationEventArgs>? AnnotationAdded
        {
            add => this.AnnotationsLoader.AnnotationAdded += value;
            remove => this.AnnotationsLoader.AnnotationAdded -= value;
        }

        /// <summary>Occurs when an annotation on a page was selected.</summary>
        public event EventHandler<AnnotationEventArgs>? AnnotationSelected
        {
            add => this.AnnotationsLoader.AnnotationSelected += value;
            remove => this.AnnotationsLoader.AnnotationSelected -= value;
        }

        /// <summary>Occurs when the selected annotation was deselected.</summary>
        public event EventHandler<AnnotationEventArgs>? AnnotationDeselected
        {
            add => this.AnnotationsLoader.AnnotationDeselected += value;
            remove => this.AnnotationsLoader.AnnotationDeselected -= value;
        }

        /// <summary>Occurs before a property of an annotation changes; the change can be cancelled.</summary>
        internal event EventHandler<AnnotationPropertyChangingEventArgs>? AnnotationPropertyChanging
        {
            add => this.AnnotationsLoader.AnnotationPropertyChanging += value;
            remove => this.AnnotationsLoader.AnnotationPropertyChanging -= value;
        }

        /// <summary>Occurs when a property of an annotation changed.</summary>
        internal event EventHandler<PropertyChangedEventArgs>? AnnotationPropertyChanged
        {
            add => this.AnnotationsLoader.AnnotationPropertyChanged += value;
            remove => this.AnnotationsLoader.AnnotationPropertyChanged -= value;
        }

        /// <summary>The changes to the annotations that can be undone and redone.</summary>
        internal ChangeTracker ChangeTracker => this.changeTracker ??= this.CreateChangeTracker();

        /// <summary>The annotation selected on a page, or null.</summary>
        internal Annotation? SelectedAnnotation => this.DocumentManager?.Pages.Select(page => page.Children.OfType<AnnotationContainerExt>().FirstOrDefault()?.SelectedAnnotation).OfType<Annotation>().FirstOrDefault();

        /// <summary>Undoes the last change.</summary>
        internal void Undo() => this.ChangeTracker.Undo();

        /// <summary>Redoes the last undone change.</summary>
        internal void Redo() => this.ChangeTracker.Redo();

        /// <summary>Writes the document, with its annotations, the values of its form fields and its custom bookmarks, to the stream.</summary>
        public void SaveDocument(Stream outputStream)
        {
            this.FocusFormField(null);
            // The custom bookmarks are read on a task of their own; the outline is written from them.
            this.DocumentManager!.AwaitAnnotationsLoadingTaskCompletion();
            this.AnnotationsLoader.Save(outputStream);
        }

        /// <summary>Writes the document's annotations to the stream in the format.</summary>
        internal void ExportAnnotations(Stream outputStream, AnnotationDataFormat dataFormat)
        {
            this.AnnotationsLoader.ExportAnnotations(outputStream, dataFormat, CancellationToken.None, this.AnnotationsLoader.Annotations.ToList());
        }

        /// <summary>Removes the selected annotation, unless it is locked.</summary>
        internal void DeleteSelectedAnnotation()
        {
            if (this.SelectedAnnotation is Annotation annotation && !annotation.IsLocked)
            {
                this.RemoveAnnotation(annotation);
                this.ChangeTracker.RegisterChange(new AnnotationAddRemoveCommand(annotation, this.RestoreAnnotation, this.RemoveAnnotation));
            }
        }

        /// <summary>
        /// Gives the page's annotation layer the viewport and the mode, loads the page's annotations
        /// onto it and follows the touches on it.
        /// </summary>
        private void AttachAnnotations(PdfPageView pageView, AnnotationContainerExt layer)
        {
            var viewportManager = this.ScrollView.ViewportManager;
            viewportManager.Renderer = this.Renderer;
            layer.AssignViewportManager(viewportManager);
            this.ApplyAnnotationMode(layer);
            layer.Touched += (sender, e) => this.OnAnnotationLayerTouched(pageView, layer, e);
            if (this.DocumentManager!.Pages.Count == 1)
            {
                this.HookAnnotationEvents();
                this.ChangeTracker.ClearStacks();
            }

            this.AnnotationsLoader.RenderAnnotations(pageView);
            this.AnnotationsLoader.RenderFormFields(pageView);
        }

        /// <summary>Follows the document's annotations, the selection, the mode and the values the secondary toolbars pick, once for the viewer.</summary>
        private void HookAnnotationEvents()
        {
            if (this.areAnnotationEventsHooked)
            {
                return;
            }

            this.areAnnotationEventsHooked = true;
            this.AnnotationsLoader.Annotations.CollectionChanged += this.OnAnnotationsChanged;
            this.AnnotationsLoader.AnnotationAdded += (sender, e) => this.ChangeTracker.RegisterChange(new AnnotationAddRemoveCommand(e.Annotation, this.RemoveAnnotation, this.RestoreAnnotation));
            this.TextInfoManager.TextMarkupRequested += (sender, e) => this.AddTextMarkup(e.TextMarkupAnnotationType, e.PageNumber, e.TextBoundsInPixels);
            this.SecondaryAnnotationSelector.ValueChanged += (sender, name) => this.EditSelectedAnnotation(name);
            // A selected annotation shows its kind's toolbar; deselected, the picked tool's toolbar shows again.
            this.AnnotationsLoader.AnnotationSelected += (sender, e) => this.ShowAnnotationKindToolbar(GetAnnotationType(e.Annotation));
            this.AnnotationsLoader.AnnotationDeselected += (sender, e) => this.ShowAnnotationKindToolbar(this.AnnotationToolbarHelper.AnnotationType);
            this.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(this.AnnotationMode))
                {
                    foreach (var page in this.DocumentManager?.Pages ?? new List<PdfPageView>())
                    {
                        this.ApplyAnnotationMode(page.Children.OfType<AnnotationContainerExt>().First());
                    }
                }
            };
        }

        private ChangeTracker CreateChangeTracker()
        {
            var tracker = new ChangeTracker();
            tracker.PropertyChanged += (sender, e) =>
            {
                this.UndoCount = tracker.UndoStack.Count;
                this.RedoCount = tracker.RedoStack.Count;
            };
            return tracker;
        }

        /// <summary>Puts the layer in the viewer's mode: a drawing mode gets its canvas, and leaving one takes it away.</summary>
        private void ApplyAnnotationMode(AnnotationContainerExt layer)
        {
            if (layer.AnnotationMode == this.AnnotationMode)
            {
                return;
            }

            layer.EndDrawing();
            layer.SetAnnotationMode(this.AnnotationMode);
            layer.StartDrawingAnnotation(this.AnnotationMode);
            layer.StartShapeDrawing(this.AnnotationMode);
        }

        /// <summary>An annotation came into the document or went out of it: its changes are followed, or no longer.</summary>
        private void OnAnnotationsChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (var annotation in e.OldItems?.OfType<Annotation>() ?? Enumerable.Empty<Annotation>())
            {
                annotation.PropertyChanged -= this.OnAnnotationPropertyChanged;
            }

            foreach (var annotation in e.NewItems?.OfType<Annotation>() ?? Enumerable.Empty<Annotation>())
            {
                this.AnnotationsLoader.Follow(annotation);
                annotation.PropertyChanged -= this.OnAnnotationPropertyChanged;
                annotation.PropertyChanged += this.OnAnnotationPropertyChanged;
            }
        }

        /// <summary>A change to what an annotation shows draws its view again.</summary>
        private void OnAnnotationPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (sender is Annotation annotation && e.PropertyName is not (nameof(Syncfusion.Maui.PdfViewer.Annotation.IsSelected) or nameof(Syncfusion.Maui.PdfViewer.Annotation.View) or nameof(Syncfusion.Maui.PdfViewer.Annotation.Name))
                && annotation.View?.Parent is AnnotationContainerExt layer)
            {
                layer.RefreshView(annotation);
            }
        }

        /// <summary>Puts the annotation back on its page and into the document.</summary>
        private void RestoreAnnotation(Annotation annotation)
        {
            this.DocumentManager?.Pages[annotation.PageNumber - 1].Children.OfType<AnnotationContainerExt>().First().ShowAnnotation(annotation);
            if (!this.AnnotationsLoader.Annotations.Contains(annotation))
            {
                this.AnnotationsLoader.Annotations.Add(annotation);
            }

            annotation.IsModified = true;
        }

        /// <summary>
        /// A touch on a page's layer: it adds the annotation of a tap mode, marks up the text selected
        /// in a text markup mode, erases ink in eraser mode, and moves or resizes the selected annotation.
        /// </summary>
        private void OnAnnotationLayerTouched(PdfPageView pageView, AnnotationContainerExt layer, PointerEventArgs e)
        {
            var point = this.ScrollView.ViewportManager.GetScaledPoint(e.TouchPoint.X, e.TouchPoint.Y);
            switch (this.AnnotationMode)
            {
                case AnnotationMode.None:
                    this.DragSelectedAnnotation(layer, e.Action, point);
                    break;
                case AnnotationMode.Highlight or AnnotationMode.Underline or AnnotationMode.StrikeOut or AnnotationMode.Squiggly:
                    this.SelectTextToMarkUp(pageView, e);
                    break;
                case AnnotationMode.InkEraser when e.Action is PointerActions.Pressed or PointerActions.Moved:
                    this.EraseInk(pageView.PageNumber, point);
                    break;
                case AnnotationMode.FreeText or AnnotationMode.StickyNote or AnnotationMode.Stamp when e.Action == PointerActions.Released:
                    this.AddTappedAnnotation(layer, new PointF((float)point.X, (float)point.Y));
                    break;
            }
        }

        /// <summary>In a text markup mode, pressing and dragging selects text; letting go marks it up.</summary>
        private void SelectTextToMarkUp(PdfPageView pageView, PointerEventArgs e)
        {
            switch (e.Action)
            {
                case PointerActions.Pressed:
                    this.TextInfoManager.SelectTextAt(pageView.PageNumber, e.TouchPoint, SelectionEnd.Start);
                    break;
                case PointerActions.Moved:
                    this.TextInfoManager.SelectTextAt(pageView.PageNumber, e.TouchPoint, SelectionEnd.End);
                    break;
                case PointerActions.Released when this.TextInfoManager.SelectedTextLineBoundsInPixels?.Count > 0:
                    this.AddTextMarkup(this.AnnotationMode.ToString(), pageView.PageNumber, this.TextInfoManager.SelectedTextLineBoundsInPixels);
                    this.TextInfoManager.InformSelectionChanged();
                    break;
            }
        }

        /// <summary>Adds the text markup of the type ("Strikethrough" for a strikeout) over the text lines, given in view pixels.</summary>
        private void AddTextMarkup(string markupType, int pageNumber, List<Rect> linesInPixels)
        {
            double zoom = this.DocumentManager!.GetZoomFactor(pageNumber) * this.DocumentManager.ZoomPercentage;
            var lines = linesInPixels.Select(line => new RectF((float)(line.X / zoom), (float)(line.Y / zoom), (float)(line.Width / zoom), (float)(line.Height / zoom))).ToList();
            var bounds = lines.Aggregate((first, next) => first.Union(next));
            (Annotation annotation, TextMarkupAnnotationSettings settings) = markupType switch
            {
                "Underline" => ((Annotation)new UnderlineAnnotation(pageNumber, lines, bounds), this.AnnotationSettings.Underline!),
                "Strikethrough" or "StrikeOut" => (new StrikeOutAnnotation(pageNumber, lines, bounds), this.AnnotationSettings.StrikeOut!),
                "Squiggly" => (new SquigglyAnnotation(pageNumber, lines, bounds), this.AnnotationSettings.Squiggly!),
                _ => (new HighlightAnnotation(pageNumber, lines, bounds), this.AnnotationSettings.Highlight!),
            };
            annotation.Color = settings.Color;
            annotation.Opacity = settings.Opacity;
            this.AddUserAnnotation(annotation, pageNumber);
        }

        /// <summary>A tap in free text, sticky note or stamp mode adds that annotation at the point, in page points.</summary>
        private void AddTappedAnnotation(AnnotationContainerExt layer, PointF point)
        {
            var settings = this.AnnotationSettings;
            switch (this.AnnotationMode)
            {
                case AnnotationMode.FreeText:
                    var freeText = new FreeTextAnnotation(string.Empty, layer.PageNumber, new RectF(point.X, point.Y, 120, (float)settings.FreeText!.FontSize * 2))
                    {
                        Color = settings.FreeText.Color, FillColor = settings.FreeText.FillColor, Opacity = settings.FreeText.Opacity, FontSize = settings.FreeText.FontSize, BorderWidth = settings.FreeText.BorderWidth,
                    };
                    layer.AddToPage(freeText);
                    freeText.EnableEditing();
                    var editor = ((FreeTextAnnotationView)freeText.View!).editor;
                    editor.Unfocused += OnFreeTextUnfocused;

                    // Typing ends when the editor loses the focus: some text adds the free text, none takes it away.
                    void OnFreeTextUnfocused(object? sender, FocusEventArgs e)
                    {
                        editor.Unfocused -= OnFreeTextUnfocused;
                        layer.Remove(editor);
                        freeText.SetContent(editor.Text ?? string.Empty);
                        if (freeText.HasComment)
                        {
                            this.AddAnnotation(freeText);
                        }
                        else
                        {
                            layer.RemoveAnnotation(freeText);
                        }
                    }

                    break;
                case AnnotationMode.StickyNote:
                    var icon = Enum.TryParse<StickyNoteIcon>(this.pdfViewerBase.CurrentSelectedIcon, out var selectedIcon) ? selectedIcon : settings.StickyNote!.Icon;
                    var note = new StickyNoteAnnotation(icon, string.Empty, layer.PageNumber, point) { Color = settings.StickyNote!.Color, Opacity = settings.StickyNote.Opacity };
                    this.AddUserAnnotation(note, layer.PageNumber);
                    break;
                case AnnotationMode.Stamp when this.pdfViewerBase.SelectedStampType is StampType stampType:
                    this.AddUserAnnotation(new StampAnnotation(stampType, layer.PageNumber, point) { Opacity = settings.Stamp!.Opacity }, layer.PageNumber);
                    break;
                case AnnotationMode.Stamp when this.pdfViewerBase.SelectedCustomStamp is CustomStampDataModel custom:
                    this.AddUserAnnotation(new StampAnnotation(layer.PageNumber, point, custom.Text, "Helvetica", Colors.Black) { Opacity = settings.Stamp!.Opacity }, layer.PageNumber);
                    break;
            }
        }

        /// <summary>Puts the annotation the user made on its page and adds it to the document.</summary>
        private void AddUserAnnotation(Annotation annotation, int pageNumber)
        {
            annotation.Author ??= this.AnnotationSettings.Author;
            annotation.Source = AnnotationSource.User;
            this.DocumentManager!.Pages[pageNumber - 1].Children.OfType<AnnotationContainerExt>().First().AddToPage(annotation);
            this.AddAnnotation(annotation);
        }

        /// <summary>
        /// The eraser at the point, in page points, takes away the strokes of ink it touches; ink left
        /// with no stroke leaves the page. The change can be undone.
        /// </summary>
        private void EraseInk(int pageNumber, Point point)
        {
            float reach = Math.Max(this.AnnotationSettings.InkEraserSize, 1) / 2;
            var inks = new List<InkAnnotation>();
            var oldValues = new List<List<List<float>>>();
            var newValues = new List<List<List<float>>>();
            foreach (var ink in this.AnnotationsLoader.Annotations.OfType<InkAnnotation>().Where(ink => ink.PageNumber == pageNumber && !ink.IsLocked).ToList())
            {
                var strokes = ink.PointsCollection.Where(stroke => !Enumerable.Range(0, stroke.Count / 2).Any(i => Math.Abs(stroke[2 * i] - point.X) <= reach && Math.Abs(stroke[(2 * i) + 1] - point.Y) <= reach)).ToList();
                if (strokes.Count != ink.PointsCollection.Count)
                {
                    inks.Add(ink);
                    oldValues.Add(ink.PointsCollection);
                    newValues.Add(strokes);
                    this.SetInkStrokes(ink, strokes);
                }
            }

            if (inks.Count > 0)
            {
                this.AnnotationsLoader.OnInkErased(new InkErasedEventArgs());
                this.ChangeTracker.RegisterChange(new InkErasedCommand(inks, oldValues, newValues, this.ShowErasedInk, this.ShowErasedInk));
            }
        }

        /// <summary>Gives the ink the strokes and shows it as they now are.</summary>
        private void SetInkStrokes(InkAnnotation ink, List<List<float>> strokes)
        {
            ink.PointsCollection = strokes;
            ink.SetBoundsFromPointsCollection(strokes);
            ink.IsModified = true;
            this.ShowErasedInk(ink);
        }

        /// <summary>Ink with strokes is on its page and in the document; ink with none is on neither.</summary>
        private void ShowErasedInk(Annotation annotation)
        {
            if (((InkAnnotation)annotation).PointsCollection.Count == 0)
            {
                this.RemoveAnnotation(annotation);
            }
            else
            {
                this.RestoreAnnotation(annotation);
                (annotation.View?.Parent as AnnotationContainerExt)?.RefreshView(annotation);
            }
        }

        /// <summary>
        /// With no mode on, pressing on the selected annotation and dragging moves it, or resizes it
        /// from its bottom-right corner; a locked annotation stays. The change can be undone.
        /// </summary>
        private void DragSelectedAnnotation(AnnotationContainerExt layer, PointerActions action, Point point)
        {
            var annotation = layer.SelectedAnnotation as Annotation;
            if (action == PointerActions.Pressed)
            {
                this.dragStartBounds = null;
                if (annotation != null && layer.CanMoveSelectedAnnotation && annotation.Bounds.Inflate(ResizeThumbSize, ResizeThumbSize).Contains(point))
                {
                    this.dragStartBounds = annotation.Bounds;
                    this.dragStartPoint = point;
                    this.isResizing = Math.Abs(point.X - annotation.Bounds.Right) <= ResizeThumbSize && Math.Abs(point.Y - annotation.Bounds.Bottom) <= ResizeThumbSize;
                }
            }
            else if (annotation != null && this.dragStartBounds is RectF start)
            {
                float dx = (float)(point.X - this.dragStartPoint.X), dy = (float)(point.Y - this.dragStartPoint.Y);
                var bounds = this.isResizing
                    ? new RectF(start.X, start.Y, Math.Max(1, start.Width + dx), Math.Max(1, start.Height + dy))
                    : new RectF(start.X + dx, start.Y + dy, start.Width, start.Height);
                if (action == PointerActions.Moved)
                {
                    AnnotationGeometry.SetBounds(annotation, bounds);
                }
                else if (action == PointerActions.Released)
                {
                    this.dragStartBounds = null;
                    AnnotationGeometry.SetBounds(annotation, bounds);
                    if (bounds != start)
                    {
                        this.ChangeTracker.RegisterChange(new AnnotationChangeCommand(() => AnnotationGeometry.SetBounds(annotation, start), () => AnnotationGeometry.SetBounds(annotation, bounds)));
                    }
                }
            }
        }

        /// <summary>
        /// A value the secondary toolbars picked ("StrokeColor", "FillColor", "Thickness" or "Opacity")
        /// changes the selected annotation, unless it is locked. The change can be undone. With none
        /// selected, the thickness and opacity are those the annotations drawn next take.
        /// </summary>
        internal void EditSelectedAnnotation(string valueName)
        {
            var selector = this.SecondaryAnnotationSelector;
            if (this.SelectedAnnotation is not Annotation annotation)
            {
                if (valueName == "Thickness")
                {
                    this.AnnotationSettings.StrokeThickness = selector.CurrentStrokeThickness;
                }
                else if (valueName == "Opacity")
                {
                    this.AnnotationSettings.Opacity = selector.CurrentOpacity * 100;
                }

                return;
            }

            if (annotation.IsLocked)
            {
                return;
            }

            if (valueName == "Thickness")
            {
                float oldThickness = AnnotationGeometry.GetThickness(annotation), newThickness = selector.CurrentStrokeThickness;
                AnnotationGeometry.SetThickness(annotation, newThickness);
                this.ChangeTracker.RegisterChange(new AnnotationChangeCommand(() => AnnotationGeometry.SetThickness(annotation, oldThickness), () => AnnotationGeometry.SetThickness(annotation, newThickness)));
                return;
            }

            (string property, object? oldValue, object? newValue) = valueName switch
            {
                "StrokeColor" => (nameof(Syncfusion.Maui.PdfViewer.Annotation.Color), annotation.Color, this.AnnotationSettings.StrokeColor),
                "FillColor" => (nameof(Syncfusion.Maui.PdfViewer.Annotation.FillColor), annotation.FillColor, this.AnnotationSettings.FillColor),
                _ => (nameof(Syncfusion.Maui.PdfViewer.Annotation.Opacity), (object?)annotation.Opacity, (object?)selector.CurrentOpacity),
            };
            var args = new AnnotationPropertyChangingEventArgs(property) { OldValue = oldValue, NewValue = newValue };
            this.AnnotationsLoader.OnAnnotationPropertyChanging(annotation, args);
            if (!args.CancelChange && newValue != null && !newValue.Equals(oldValue))
            {
                var command = new AnnotationEditCommand(annotation, property, oldValue, newValue);
                command.Redo();
                this.ChangeTracker.RegisterChange(command);
            }
        }
    }
}

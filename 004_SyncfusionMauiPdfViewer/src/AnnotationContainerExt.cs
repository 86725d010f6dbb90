/*
 * A per-page layer that hosts annotation and form-field views, draws the selection border on an
 * overlay canvas and sends pointer input to drawing, tapping and editing logic. Entering the Ink,
 * Line, Arrow or Polygon mode adds a temporary InkCanvasExt or ShapeCanvasExt as a child. Its
 * completion event adds the new annotation to the page and the viewer, and then
 * EndDrawingAnnotation removes that canvas. Several methods act on the drawing canvas only while
 * it is the last child. OnTouch, OnDoubleTap and OnLongPress each check signature and annotation
 * modes first, then hit-test form fields, ink and annotations, and fall back to background
 * handling. Free-text editing adds an editor view, resizes the box as text changes and finalizes
 * the annotation when the editor loses focus.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Annotations;
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Point = Microsoft.Maui.Graphics.Point;
using RectF = Microsoft.Maui.Graphics.RectF;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class AnnotationContainerExt : AnnotationContainer, ILongPressGestureListener, IDoubleTapGestureListener
    {
        #region Fields

        /// <summary>
        /// The drawing mode last set through SetAnnotationMode, which ignores repeated values.
        /// </summary>
        private AnnotationMode annotationMode;

        /// <summary>
        /// The setter below always rebuilds gestures, even when the value is unchanged.
        /// </summary>
        private PageLayoutMode pageLayoutMode;

        /// <summary>
        /// The overlay that draws the selection border. SelectAnnotation shows it and
        /// DeselectAnnotation hides it.
        /// </summary>
        private AnnotationCanvas annotationCanvas;

        /// <summary>
        /// Handlers for the Tapped event; the delegate is null until a handler subscribes.
        /// </summary>
        private EventHandler<TapEventArgs>? tapped;

        /// <summary>
        /// Raised from OnTouch when a single tap arrives while a signature is being placed.
        /// </summary>
        private EventHandler<TapEventArgs>? onTapToAddSignature;

        /// <summary>
        /// Raised from OnTouch for every pointer action, before any other handling.
        /// </summary>
        private EventHandler<PointerEventArgs>? touched;

        /// <summary>
        /// Null until AssignViewportManager is called. Until then the zoom reads as 1, IsZooming is
        /// false and scaled points fall back to (0,0).
        /// </summary>
        private ViewportManager? viewportManager;

        /// <summary>
        /// Cleared on a double tap and on a cancelled pointer.
        /// </summary>
        private Stopwatch? stopwatch;

        #endregion

        #region Internal Events

        /// <summary>
        /// Occurs when single tap action is performed on the container.
        /// </summary>
        internal event EventHandler<TapEventArgs> Tapped
    {
            // The event accessors store handlers in the private delegate fields so that OnTouch
            // can invoke them with null-conditional calls.
            add
        {
                this.tapped += value;
        }

            remove
        {
                this.tapped -= value;
        }
    }

        /// <summary>
        /// Occurs when single tap action is performed, to add signature annotation.
        /// </summary>
        internal event EventHandler<TapEventArgs> OnTapToAddSignature
    {
            add
        {
                this.onTapToAddSignature += value;
        }

            remove
        {
                this.onTapToAddSignature -= value;
        }
    }

        /// <summary>
        /// Occurs on touch down, move and up on the annotation container.
        /// </summary>
        internal event EventHandler<PointerEventArgs> Touched
    {
            add
        {
                this.touched += value;
        }

            remove
        {
                this.touched -= value;
        }
    }

    #endregion

    #region Internal Properties

        /// <summary>
        /// The page this layer draws on, set once by the constructor.
        /// </summary>
        internal int PageNumber { get; set; }

        internal AnnotationSettings Settings { get; private set; }

        /// <inheritdoc/>
        internal override bool IsZooming => this.viewportManager?.IsZooming ?? false;

        /// <inheritdoc/>
        internal override double PageSizeMultiplier => AnnotationConstants.PageSizeMultiplier;

        /// <inheritdoc/>
        internal override bool CanMoveSelectedAnnotation => this.OnMoveMode() && this.SelectedAnnotation is not TextMarkupAnnotation;

        /// <inheritdoc/>
        internal override bool CanResizeSelectedAnnotation => this.OnMoveMode() && this.SelectedAnnotation is not TextMarkupAnnotation;

        /// <summary>
        /// The viewport zoom as a float, or 1 when no viewport manager has been assigned.
        /// </summary>
        internal override float ZoomFactor => this.viewportManager != null ? (float)this.viewportManager.ZoomFactor : 1;

        /// <summary>
        /// A static flag shared by every container. UpdateStylusTouchStatus sets it when pen input
        /// arrives, and it decides whether new drawing canvases show their toolbar items.
        /// </summary>
        internal override bool IsStylusMode => CalvaRo.IsEnteredStylus;

        /// <summary>
        /// Changing the layout mode recomputes which gestures the layer reacts to.
        /// </summary>
        internal PageLayoutMode PageLayoutMode
        {
            get
            {
                return this.pageLayoutMode;
            }

            set
            {
                this.pageLayoutMode = value;
                this.UpdateAnnotationGestures();
            }
        }

        internal bool IsHyperlinkClickHandled { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="AnnotationContainerExt"/> class.
        /// </summary>
        /// <param name="pageNumber">The page number of the AnnotationContainerExt.</param>
        /// <param name="settings">AnnotationSettings instance.</param>
        internal AnnotationContainerExt(int pageNumber, AnnotationSettings settings)
        {
            // The settings instance is kept and read by every handler, and it is also passed to
            // each drawing canvas created here.
            this.PageNumber = pageNumber;
            this.Settings = settings;
        }

        #endregion

        #region Methods

        #region internal Methods

        /// <summary>
        /// Call this before touch handling so that touch points are scaled to page space and the
        /// zoom is read correctly.
        /// </summary>
        internal void AssignViewportManager(ViewportManager manager)
        {
            this.viewportManager = manager;
        }

        internal void AddFormWidget(FormWidget formWidget)
        {
            // Only the widget's view is added, so the widget object itself is not tracked by this
            // layer.
            this.Add(formWidget.View);
        }

        internal void AddAnnotation(Annotation annotation)
            {
            // The view is added before the stamp timer starts. RemoveAnnotation stops the timer
            // later, but only when IsTimerEnabled is set.
            this.Add(annotation.View);

            if (annotation is StampAnnotationBase stampAnnotationBase)
                {
                this.AddStampTimer(stampAnnotationBase);
            }
        }

        internal void SelectAnnotation(Annotation annotation)
        {
            // Selecting the annotation that is already selected returns early, so the border is
            // not recomputed.
            if (annotation == this.SelectedAnnotation)
            {
                return;
            }

            base.SelectedAnnotation = annotation;
            annotation.IsSelected = true;
            // Resize thumbs appear only when moving or resizing is allowed, which means move mode
            // and an annotation that is not a text markup.
            var includeThumbs = this.CanMoveSelectedAnnotation || this.CanResizeSelectedAnnotation;
            // Example at zoom 1.5: factor = 1.333 × 1.5 = 2.0. A 100×50 view becomes 200×100, and
            // after subtracting the 9-unit margin on each side the border rectangle is (9, 9, 182,
            // 82).
            var factor = AnnotationConstants.ZoomFactor * this.ZoomFactor;
            var selectionMargin = AnnotationConstants.SelectionBorderMargin;
            var annotationBounds = annotation.View.Bounds;
            var bounds = new RectF(selectionMargin, selectionMargin, (float)((annotationBounds.Width * factor) - (selectionMargin * 2)), (float)((annotationBounds.Height * factor) - (selectionMargin * 2)));
            // At zoom 1.5 the thumb margin is 2.0 × 9 = 18.
            var thumbMargin = (this.ZoomFactor * AnnotationConstants.ZoomFactor) * AnnotationConstants.SelectionBorderMargin;

            // A free text being edited keeps its border untouched, but the overlay is still raised
            // and shown below.
            if (annotation is not FreeTextAnnotation || !this.IsFreeTextEditing)
            {
                this.annotationCanvas.UpdateSelection(bounds, includeThumbs, thumbMargin);
            }

            // ZIndex 2 puts the selection overlay above the drawing canvases, which are added at
            // ZIndex 1.
            this.annotationCanvas.ZIndex = 2;
            this.annotationCanvas.IsVisible = true;
        }

        internal void DeselectAnnotation(Annotation annotation)
        {
            // Only the currently selected annotation is deselected. A null value or any other
            // annotation is ignored.
            if (annotation != null && annotation == this.SelectedAnnotation)
            {
                base.SelectedAnnotation = null;
                this.annotationCanvas.RemoveSelectionBorder();
                this.annotationCanvas.IsVisible = false;

                annotation.IsSelected = false;
            }
        }

        /// <summary>
        /// Removes the specified annotation from the view.
        /// </summary>
        /// <param name="annotation">The annotation to be deleted.</param>
        public void RemoveAnnotation(Annotation annotation)
        {
            // Deselecting first removes the selection border before the view is taken away.
            if (this.SelectedAnnotation == annotation)
            {
                this.DeselectAnnotation(annotation);
            }

            var formField = annotation as FormFieldAnnotation;

            // Form-field annotations are redrawn before their view is removed. Stamp timers are
            // only checked for annotations that are not form fields.
            if (formField != null)
            {
                formField.Redraw();
                this.Remove(formField.View);
            }
            else
            {
                this.Remove(annotation.View);
                StampAnnotationBase? stamp = annotation as StampAnnotationBase;

                if (stamp != null && stamp.IsTimerEnabled)
                {
                    this.RemoveStampTimer(stamp);
                }
            }

            // Marks the layer as modified whether or not a view was found.
            this.IsDirty = true;
        }

        internal void InkEraserThicknessChanged()
        {
            // Only the drawing canvas that is the last child gets the new eraser size. An ink
            // canvas further down the child list is left unchanged.
            if (this.Children.Count > 0 && this.Children[this.Children.Count - 1] is InkCanvasExt inkCanvas)
	    {
                inkCanvas.InkEraserSize = this.Settings.InkEraserSize;
            }
        }

        internal void SetAnnotationMode(AnnotationMode annotationMode, InkAnnotation? unconfirmedInk = null)
        {
            // A repeated mode returns before gestures are rebuilt or hit-testing changes.
            if (annotationMode == this.annotationMode)
            {
                return;
            }

            this.annotationMode = annotationMode;
            this.UpdateAnnotationGestures();
            // With AnnotationMode.None the layer stops hit-testing and touches pass through it.
            this.IsHitTestVisible = annotationMode != AnnotationMode.None;
        }

        internal void StartDrawingAnnotation(AnnotationMode annotationMode, InkAnnotation? unconfirmedInk = null)
        {
            // For every drawing or markup mode, any selection is cleared first so its border does
            // not stay visible while a new annotation is drawn. The exception is when a free text
            // is being edited.
            switch (annotationMode)
            {
                case AnnotationMode.FreeText:
                case AnnotationMode.Square:
                case AnnotationMode.Circle:
                case AnnotationMode.Ink:
                case AnnotationMode.Line:
                case AnnotationMode.Arrow:
                case AnnotationMode.Highlight:
                case AnnotationMode.Underline:
                case AnnotationMode.StrikeOut:
                case AnnotationMode.Squiggly:
                case AnnotationMode.Polyline:
                case AnnotationMode.Polygon:
                    if (!this.IsFreeTextEditing)
                    {
                        this.DeselectAnnotation(this.SelectedAnnotation as Annotation);
                    }

                    break;
            }

            // Only Ink, Line, Arrow and Polygon create a canvas here. Square, Circle, Polyline,
            // FreeText and the markup modes add nothing in this switch.
            switch (annotationMode)
            {
                case AnnotationMode.Ink:
                    // The canvas starts at 20×20 and ZIndex 1, below the selection overlay. The
                    // unconfirmed ink passed in becomes the annotation its completion event
                    // reports.
                    var inkCanvas = new InkCanvasExt(this.Settings, unconfirmedInk)
                    {
                        InputTransparent = false,
                        BackgroundColor = Colors.Transparent,
                        ZIndex = 1,
                        WidthRequest = 20,
                        HeightRequest = 20,
                        IsToolbarItemEnabled = this.IsStylusMode
                    };

                    // EndDrawingAnnotation removes this subscription when it removes the canvas.
                    inkCanvas.AnnotationDrawingCompleted += this.InkCanvas_AnnotationDrawingCompleted;

                    this.Add(inkCanvas);

                    break;
                case AnnotationMode.Line:
                case AnnotationMode.Arrow:
                case AnnotationMode.Polygon:
                    var isArrow = annotationMode == AnnotationMode.Arrow;
                    // Mapping: Arrow gives ShapeType.Arrow, Line gives ShapeType.Line, and
                    // Polygon, the only other case in this branch, gives ShapeType.Polygon.
                    ShapeType shapeType = isArrow ? ShapeType.Arrow : annotationMode == AnnotationMode.Line ? ShapeType.Line : ShapeType.Polygon;
                    var shapeCanvas = new ShapeCanvasExt(this.Settings, shapeType)
                    {
                        BackgroundColor = Colors.Transparent,
                        ZIndex = 1,
                        WidthRequest = isArrow ? 80 : 20,
                        HeightRequest = isArrow ? 80 : 20,
                        IsToolbarItemEnabled = this.IsStylusMode
                    };

                    shapeCanvas.AnnotationDrawingCompleted += this.ShapeCanvas_AnnotationDrawingCompleted;

                    this.Add(shapeCanvas);
                    break;
            }
        }

        /// <summary>
        /// Steps, in order: record the interaction, add the annotation to this page, register it
        /// with the viewer, leave signature mode when a stylus is in use, then remove the drawing
        /// canvas.
        /// </summary>
        private void InkCanvas_AnnotationDrawingCompleted(object? sender, AnnotationEventArgs e)
        {
            if (this.Settings != null)
            {
                this.Settings.CurrentInteraction = Enums.Interaction.InkSignature;
            }

            this.AddToPage(e.Annotation);

            // Without a viewer the annotation is still added to the page but is not registered
            // with the viewer.
            CalvaRo? viewer = this.Parent?.GetViewer();
            if (viewer != null)
            {
                viewer.AddAnnotation(e.Annotation);

                if (this.IsStylusMode)
                {
                    viewer.Annotation.UpdateIsInSignatureMode(false);
                }
            }

            this.EndDrawingAnnotation();
        }

        /// <summary>
        /// Resets whichever drawing canvas is the last child. InkCanvasExt.Reset also sets the
        /// shared CurrentInteraction to None.
        /// </summary>
        internal void ResetInkCanvas()
            {
            if (this.Children.Count > 0 && this.Children[this.Children.Count - 1] is InkCanvasExt inkCanvas)
	    {
                inkCanvas.Reset();
            }

            if (this.Children.Count > 0 && this.Children[this.Children.Count - 1] is ShapeCanvasExt shapeCanvas)
            {
                shapeCanvas.Reset();
            }
        }

        internal void ChangeHighlightProperty(Annotation annotation)
            {
            // Looks up the annotation's current color in ProgrammaticHighlight and replaces it
            // with the first color in the stored array.
            Color[]? programmaticColor = this.ProgrammaticHighlight[annotation.Color];
            annotation.Color = programmaticColor[0];
                }

        internal void UpdateAnnotationView(Annotation annotation, string propertyToUpdate)
        {
            annotation.OnPropertyChanged(propertyToUpdate, annotation.View);
        }

        internal void UpdateAnnotationBounds(Annotation annotation)
        {
            annotation.UpdateBounds();
        }

        /// <summary>
        /// Mirrors the ink handler but records the Shapes interaction.
        /// </summary>
        private void ShapeCanvas_AnnotationDrawingCompleted(object? sender, AnnotationEventArgs e)
        {
            if (this.Settings != null)
            {
                this.Settings.CurrentInteraction = Enums.Interaction.Shapes;
            }

            this.AddToPage(e.Annotation);

            CalvaRo? viewer = this.Parent?.GetViewer();
            if (viewer != null)
            {
                viewer.AddAnnotation(e.Annotation);

                if (this.IsStylusMode)
                {
                    viewer.Annotation.UpdateIsInSignatureMode(false);
            }
        }

            this.EndDrawingAnnotation();
        }

        /// <summary>
        /// The ink canvas is checked first, then the shape canvas, each only when it is the last
        /// child. Each handler is unsubscribed before removal so that the removed canvas can no
        /// longer call back into this layer.
        /// </summary>
        internal void EndDrawingAnnotation()
        {
            if (this.Children.Count > 0 && this.Children[this.Children.Count - 1] is InkCanvasExt inkCanvas)
            {
                inkCanvas.AnnotationDrawingCompleted -= this.InkCanvas_AnnotationDrawingCompleted;
                this.Remove(inkCanvas);
            }

            if (this.Children.Count > 0 && this.Children[this.Children.Count - 1] is ShapeCanvasExt shapeCanvas)
            {
                shapeCanvas.AnnotationDrawingCompleted -= this.ShapeCanvas_AnnotationDrawingCompleted;
                this.Remove(shapeCanvas);
            }
        }

            #region Form field editing methods

        /// <summary>
        /// Resets the internal states of the ListBox form field when the form widget editing is completed.
        /// </summary>
        private void ResetListBoxFormFieldState(Point scaledPoint)
        {
            // Does nothing outside form-field interaction.
            if (this.Settings.CurrentInteraction != Enums.Interaction.Formfield)
            return;

            // The tap point is passed to the edited list box unless the selection changed and the
            // tap was also outside the scroll bounds. For example, if both flags are true, no
            // point is passed, and both flags are still cleared below.
            if (this.Settings.ListBoxFieldEdited && this.Settings.EditedFormFieldView is PdfListBoxView listBoxFormView && (!this.Settings.IsListBoxSelectionChanged || !this.Settings.IsListBoxOutOfScrollBounds))
            {
                listBoxFormView.TappedPoint = scaledPoint;
            }

            if (this.Settings.IsListBoxSelectionChanged)
            {
                this.Settings.IsListBoxSelectionChanged = false;
            }

            if (this.Settings.IsListBoxOutOfScrollBounds)
            {
                this.Settings.IsListBoxOutOfScrollBounds = false;
            }
        }

        /// <summary>
        /// Resets the internal states of the Combo Box form field when the form widget editing is completed.
        /// </summary>
        private void ResetComboBoxFormFieldState(Point scaledPoint)
        {
            // Does nothing outside form-field interaction. The item-changed flag is cleared before
            // the tap point is handled.
            if (this.Settings.CurrentInteraction != Enums.Interaction.Formfield)
            return;

            if (this.Settings.IsComboBoxItemChanged)
            {
                this.Settings.IsComboBoxItemChanged = false;
            }

            // The tap point reaches the combo box unless it was both scrolling and out of the
            // scroll bounds. Both flags are cleared afterwards.
            if (this.Settings.ComboBoxFieldEdited && this.Settings.EditedFormFieldView is PdfComboBoxView comboBoxFormView && (!this.Settings.IsScrolling || !this.Settings.IsOutOfScrollBounds))
            {
                comboBoxFormView.TappedPoint = scaledPoint;
            }

            if (this.Settings.IsScrolling)
            {
                this.Settings.IsScrolling = false;
            }

            if (this.Settings.IsOutOfScrollBounds)
            {
                this.Settings.IsOutOfScrollBounds = false;
            }
        }

        /// <summary>
        /// Changing the zIndex of all combobox listview views except the tapped one.
        /// </summary>
        /// <param name="tappedView">Form widget tapped view.</param>
        private void SetComboBoxListViewZIndex(FormWidgetView tappedView)
        {
            // Every other combo box view drops to ZIndex 0, so only the tapped one can remain on
            // top.
            foreach (var item in this.Settings.ComboBoxFormFieldViews)
            {
                if (item != tappedView)
                {
                    item.ZIndex = 0;
                }
            }
        }

        /// <summary>
        ///  Closes all combo box list views of all pages of the PDF document.
        /// </summary>
        internal void CloseAllComboBoxListView()
        {
            // Here, closing means setting each combo box view's ZIndex to 0. The list comes from
            // Settings rather than from this layer's children.
            if (this.Settings != null)
            {
                foreach (var item in this.Settings.ComboBoxFormFieldViews)
                {
                    if (item is PdfComboBoxView comboBoxFormView)
                    {
                        comboBoxFormView.ZIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Unload the SignatureAppearance dialog when changing the interaction for the eraser.
        /// </summary>
        internal void Unload()
        {
            // Dropping the appearance reference also ends the "SignatureAppearance != null" checks
            // that block taps and double taps.
            this.SignatureAppearance = null;
        }

        /// <summary>
        /// Clears the form field editor.
        /// </summary>
        internal void UnfocusFormFields()
        {
            var formFieldEditor = FormFieldEditor.Instance;

            // When no editor instance exists, only the field state is reset.
            if (formFieldEditor == null || this.Settings == null)
            {
                this.Settings.FieldState = Enums.FieldState.None;
                return;
            }

            if (this.Settings.CurrentInteraction == Enums.Interaction.Formfield && formFieldEditor.FocusedView is ListBoxWidgetView listView)
            {
                // Passes the default point (0,0) as the tap point.
                this.ResetListBoxFormFieldState(default);
            }

            if (this.Settings.CurrentInteraction == Enums.Interaction.Formfield && formFieldEditor.FocusedView is ComboBoxWidgetView comboBox)
            {
                this.ResetComboBoxFormFieldState(default);
            }

            if (formFieldEditor.FocusedView is TextBoxWidgetView textBox)
            {
                // A focused text box asks for a redraw when it loses focus.
                this.Settings.Redraw = true;
            }

            this.Settings.FieldState = Enums.FieldState.None;

            // The focused view is cleared last, after the reset steps above have inspected it.
            formFieldEditor.FocusedView = null;
        }

        #endregion

        /// <inheritdoc/>
        public void OnDoubleTap(TapEventArgs e)
        {
            // Clears the stopwatch before the gesture is handled.
            if (this.stopwatch != null)
            {
                this.stopwatch = null;
            }

            // The touch point is scaled into page space, and falls back to (0,0) when there is no
            // viewport manager.
            var scaledPoint = this.viewportManager?.GetScaledPoint(e.GetTouchPoint(this).X, e.GetTouchPoint(this).Y) ?? new Point();

            // Double taps are ignored while any signature is being placed, during shape
            // interaction, or while an annotation mode is active.
            if (this.IsInkSignature || this.IsHandwrittenSignature || this.IsStampSignature || this.SignatureAppearance != null ||
            this.Settings.CurrentInteraction == Enums.Interaction.Shapes || this.AnnotationMode != AnnotationMode.None)
            {
                return;
            }

            // These two hit tests run for what they do when a view is found; their results are not
            // used here.
            this.GetFormFieldView(scaledPoint);
            this.GetInkView(null, scaledPoint, 0);
            var annotation = this.GetAnnotation(scaledPoint);
            // Double-tapping a free text starts editing it. Any other annotation that is hit ends
            // handling without reaching background handling.
            if (annotation != null)
            {
                if (annotation is FreeTextAnnotation freeTextAnnotation)
                {
                    freeTextAnnotation.EnableEditing();
                }

                return;
            }
            this.OnTappedOnBackground(e, scaledPoint);
        }

        /// <summary>
        /// The editor becomes a child of this layer. Its ParentChanged handler gives it focus after
        /// a short delay.
        /// </summary>
        private void EnableEditingMode(FreeTextAnnotationView freeTextView)
        {
            Editor editor = freeTextView.editor;
            this.Add(editor);
            editor.ParentChanged += Editor_ParentChanged;
            // The remaining setup runs only when the editor is not already focused. It hides the
            // border, focuses the editor, listens for text changes, which DisableEditingMode
            // stops, and links the editor to the annotation's content editor.
            if (!editor.IsFocused)
            {
                HideFreeTextAnnotationSelectionBorder(freeTextView);
                editor.IsTextPredictionEnabled = true;
                editor.Focus();

                editor.TextChanged += this.OnTextEntered;

                if (freeTextView.Annotation is FreeTextAnnotation freeText)
                {
                    freeText.IsEditing = true;
                    freeText.ContentEditor.Editor = freeTextView.editor;
                }
            }
        }

        /// <summary>
        /// A change that removes the editor, leaving Parent null, does not request focus.
        /// </summary>
        private async void Editor_ParentChanged(object? sender, EventArgs e)
        {
            // The editor takes the focus once it is on the layer and has a handler.
            if (sender is Editor editor && editor.Parent != null)
            {
                await Task.Delay(100);
                editor.Focus();
            }
        }

        private void OnTextEntered(object? sender, EventArgs? e)
        {
            // Acts only in free-text interaction, and only for an editor whose parent is a
            // free-text annotation view.
            if (this.Settings.CurrentInteraction == Enums.Interaction.FreeText && ((Editor?)sender)?.Parent is FreeTextAnnotationView freeTextView)
            {
                var freeTextAnnotation = freeTextView.Annotation as FreeTextAnnotation;

                // The content is measured at the current width with unbounded height, so the box
                // grows downward as lines wrap while its width stays fixed.
                var measuredSize = freeTextAnnotation?.EditingContent.Measure(freeTextView.Width, double.MaxValue);
                freeTextView.HeightRequest = (double)measuredSize?.Height;

                freeTextView.WidthRequest = freeTextView.Width;

                freeTextView.editor.IsReadOnly = false;
                freeTextView.IsInEditingMode = true;

                freeTextAnnotation?.ContentEditor.UpdateCaretValue();
                // Updates the caret and then copies the text into the annotation, using an empty
                // string when the editor or its text is null.
                freeTextAnnotation?.SetContent(freeTextView.editor?.Text ?? string.Empty);
            }
        }

        private void DisableEditingMode(FreeTextView view)
        {
            // Both unfocusing and unsubscribing happen only while the editor holds focus.
            if (view.editor.IsFocused)
            {
                view.editor.Unfocus();
                view.editor.TextChanged -= this.OnTextEntered;
            }
        }

        /// <summary>
        /// Finalizes a free-text edit when the editor loses focus: it resets the tap flags, reports
        /// the annotation to the viewport, marks it unmapped and invalidates it, registers it with
        /// the viewer and clears its editing state.
        /// </summary>
        private async void Editor_Unfocused(object? sender, FocusEventArgs e)
        {
            if (this.Settings.CurrentInteraction == Enums.Interaction.FreeText)
            {
                this.IsCanvasTapped = false;
                this.PageDoubleTapped = false;

                if ((sender as Editor)?.Parent is FreeTextAnnotationView freeTextAnnotationView)
                {
                    this.viewportManager?.OnAnnotationAdded(new AnnotationEventArgs(freeTextAnnotationView.Annotation));
                    freeTextAnnotationView.Annotation.IsMapped = false;
                    freeTextAnnotationView.Annotation.Invalidate();
                    var freeText = (FreeTextAnnotation)freeTextAnnotationView.Annotation;
                    // The mode is kept only for a comment free text that has no comment yet. For
                    // example, IsCommentsFreeText true with HasComment false stays in free-text
                    // mode, while every other combination returns to None.
                    if (!freeText.IsCommentsFreeText || freeText.HasComment) {
                        this.SetAnnotationMode(AnnotationMode.None);
                        this.Settings.CurrentInteraction = Enums.Interaction.None;
                    }

                    CalvaRo? viewer = this.Parent?.GetViewer();

                    if (viewer != null)
                    {
                        viewer.AddAnnotation(freeText);
                        freeText.UpdateMeasuredBounds();
                        freeText.IsEditing = false;
                        freeText.SelectionBorder = null;

                        // The free-text mode reset and the steps above it run only when a viewer
                        // is found.
                        viewer.Annotation.UpdateIsInAddFreeTextMode(false);
                    }
                }
                // Set whenever the interaction is FreeText, even if the editor's parent was not a
                // free-text view.
                this.IsDirty = true;
            }
        }

        /// <inheritdoc/>
        public void OnLongPress(LongPressEventArgs e)
        {
            var scaledPoint = this.viewportManager?.GetScaledPoint(e.GetTouchPoint(this).X, e.GetTouchPoint(this).Y) ?? new Point();
            // Uses the same blocking conditions as a double tap.
            if (this.IsInkSignature || this.IsHandwrittenSignature || this.IsStampSignature || this.SignatureAppearance != null ||
            this.Settings.CurrentInteraction == Enums.Interaction.Shapes || this.AnnotationMode != AnnotationMode.None)
            {
                return;
            }
            var annotation = this.GetAnnotation(scaledPoint);
            // Long presses on stamp annotations are ignored completely, including the ink hit
            // test.
            if (annotation is StampAnnotation)
            {
                return;
            }
            var view = this.GetFormFieldView(scaledPoint);
            this.GetInkView(null, scaledPoint, 0);

            // Background handling needs no form field at the point, and either no annotation or a
            // point that counts as background.
            if (view == null && (annotation == null || this.IsBackgroundClicked(scaledPoint)))
            {
                this.OnTappedOnBackground(e, scaledPoint);
            }
        }

        /// <inheritdoc/>
        public override void OnTouch(PointerEventArgs e)
        {
            // Touched listeners see every action before the stylus flag or any state changes.
            PointF touchPoint = e.GetTouchPoint(this);
            this.touched?.Invoke(this, e);
            this.UpdateStylusTouchStatus(e);

            switch (e.Action)
            {
                case PointerActions.Pressed:
                    // The scaled point computed below is not kept.
                    this.ResetTouchState();
                    this.viewportManager?.GetScaledPoint(touchPoint);
                    break;
                case PointerActions.Moved:
                    // The base class handles dragging and resizing. The bounds-changed flag is
                    // cleared once the new bounds are valid.
                    base.OnTouch(e);

                    if (this.boundsChanged && this.IsBoundsValid(e))
                    {
                        this.boundsChanged = false;
                    }
                    break;
                case PointerActions.Released:

                    // Pan event will not be raised for single touch. So checking via Up event
                    base.OnTouch(e);

                    // A release that ends a valid drag or resize clears the flag and stops here,
                    // so it is not treated as a tap.
                    if (this.boundsChanged && this.IsBoundsValid(e))
                    {
                        this.boundsChanged = false;
                        break;
                    }

                    // A tap is only handled when the eraser end is not in use, no bounds change is
                    // pending and no touches remain.
                    if (!e.IsEraserInverted()
                        && !this.IsBoundsChanged
                        && this.touchData.TouchCount == 0)
                    {
                        // The tap arguments are built from the first touch of the release.
                        var eventData = new TapEventArgs(new List<Microsoft.Maui.TouchPoint> { e.Touches[0] });
                        var scaledPoint = this.viewportManager?.GetScaledPoint(e.GetTouchPoint(this).X, e.GetTouchPoint(this).Y) ?? new Point();
                        if (this.IsInkAddInProgress)
                        {
                            var unconfirmedInk = this.UnconfirmedInkCanvas?.PdfUnconfirmedInk;
                            // While an unconfirmed ink is in measurement mode, a tap only runs the
                            // ink hit test and stops.
                            if (unconfirmedInk != null && unconfirmedInk.IsMeasurementMode)
                            {
                                this.GetInkView(unconfirmedInk, scaledPoint, 0);
                                break;
                            }
                        }
                        // Move mode forwards the tap to OnTap. Otherwise, taps are handled only
                        // when no annotation mode is set.
                        if (this.OnMoveMode())
                        {
                            this.OnTap(eventData);
                        }
                        else if (this.AnnotationMode == AnnotationMode.None)
                        {
                            if (this.IsStampSignature || this.IsHandwrittenSignature || this.IsInkSignature || this.SignatureAppearance != null)
                            {
                                this.onTapToAddSignature?.Invoke(this, eventData);
                            }
                            // Handwritten and ink signatures stop after raising the signature tap.
                            // Stamp signatures and signature appearances still go on to hit
                            // testing.
                            if (this.IsHandwrittenSignature || this.IsInkSignature)
                            {
                                break;
                            }
                            else
                            {
                                var view =this.GetFormFieldView(scaledPoint);
                                this.GetInkView(null, scaledPoint, 0);
                                var annotation = this.GetAnnotation(scaledPoint);
                                // Example: with no form field and no annotation at the point but
                                // IsBackgroundClicked false, nothing happens, because the inner
                                // check needs IsBackgroundClicked to be true.
                                if (view == null && (annotation == null || this.IsBackgroundClicked(scaledPoint)))
                                {
                                    if (this.IsBackgroundClicked(scaledPoint))
                                    {
                                        this.OnTappedOnBackground(e, scaledPoint);
                                    }
                                }
                            }
                        }
                    }

                    break;
                case PointerActions.Cancelled:
                    // A cancelled pointer clears the stopwatch and nothing else.
                    if (this.stopwatch != null)
                    {
                        this.stopwatch = null;
                    }
                    break;
            }
        }

        /// <summary>
        /// Updates the touch status if the touch is coming from the stylus.
        /// </summary>
        /// <param name="e">The touch point args.</param>
        private void UpdateStylusTouchStatus(PointerEventArgs e)
        {
            // This method only ever sets the shared flag to true.
            if (e.Kind == PointerKind.Pen)
            {
                CalvaRo.IsEnteredStylus = true;
            }
        }
        
        /// <summary>
        /// Checks whether the point is within the bounds of a form field or an annotation or an ink view.
        /// </summary>
        /// <param name="annotation">The annotation.</param>
        /// <param name="touchPoint">The point to hit.</param>
        /// <param name="eraserThickness">The thickness of the eraser.</param>
        internal void GetInkView(Annotation? annotation, PointF touchPoint, float eraserThickness)
        {
            // Candidates are the visible ink annotations among the children that are not
            // flattened.
            var annotations = this.Children.OfType<Annotation>().Where(x => x is InkAnnotation && x.IsFlattened == false && x.IsVisible);
            // Keeps ink whose view bounds intersect a square of side 2 × eraserThickness centred
            // on the point. For example, point (50,40) with thickness 5 gives the rectangle
            // (45,35,10,10).
            var inkannotations = annotations.Where(x => x.View.Bounds.IntersectsWith(new RectF((touchPoint.X - (eraserThickness)), (touchPoint.Y - (eraserThickness)), 2 * eraserThickness, 2 * eraserThickness)));
            // Picks the first candidate whose bounds contain the point and whose view is not
            // hit-testable.
            var inkView = inkannotations.Where(x => x is InkAnnotation && x.Bounds.Contains(touchPoint) && !((InkAnnotationView)x.View).IsHitTestVisible)?.Select(x => x.View)?.FirstOrDefault() as InkAnnotationView;

            var inkWidgets = this.Children.OfType<FormFieldView>();
            // The same test is applied to form-field ink views that are not hit-testable.
            var widgetView = inkWidgets.Where(x => x is PdfInkView && x.Bounds.Contains(touchPoint) && !((PdfInkView)x).IsHitTestVisible);
            // An ink annotation that is hit takes precedence. Otherwise each matching form ink
            // view is passed to its parent container. Where never yields null, so this branch runs
            // even when no widget matches.
            if (inkView != null)
                {
                var annotationParent = inkView.Parent as AnnotationContainerExt;
                annotationParent.HandleInkTapped(touchPoint, inkView);
            }
            else if (widgetView != null)
            {
                foreach (View? view in widgetView)
                {
                    if (view is PdfInkView formView)
                    {
                        var widget = formView.Parent as AnnotationContainer;
                        widget?.HandleInkTapped(touchPoint, formView);
                    }
                }
            }
            // When nothing is hit, the viewer receives an empty list of ink views.
            if (inkView == null && !widgetView.Any())
            {
                this.Parent.GetViewer()?.HandlePdfInkEraser(new List<InkDrawableView>());
            }
        }       
        #endregion

        #endregion
    }
}

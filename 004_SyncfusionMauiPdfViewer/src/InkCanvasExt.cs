/*
 * A temporary freehand drawing surface that AnnotationContainerExt places on a page. Stroke
 * thickness and opacity come from the shared settings. Pen input that is not the eraser end goes
 * to the base canvas and to hypostroke, which rebuilds and redraws the stroke on each press and
 * move. A release either completes the whole ink drawing, which redraws the page and adds an ink
 * item, or completes a single stroke. In measurement mode a completed stroke is converted to page
 * units, mapped and reported through AnnotationDrawingCompleted. Eraser input is sent to
 * OnEraserEnabled instead of drawing.
 */
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Annotations;
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class InkCanvasExt : InkCanvas
    {
        #region Fields

        /// <summary>
        /// Shared with the owning container, so changes made here, such as CurrentInteraction, are
        /// seen by the whole viewer.
        /// </summary>
        private AnnotationSettings settings;

        /// <summary>
        /// The annotation reported when a stroke completes. The container passes this value through
        /// from a nullable argument.
        /// </summary>
        private InkAnnotation unconfirmedInk;

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the annotation drawing is completed.
        /// </summary>
        internal event EventHandler<AnnotationEventArgs>? AnnotationDrawingCompleted;

        #endregion

        #region Internal Properties

        /// <inheritdoc/>
        protected override float StrokeThickness => this.settings.InkStrokeThickness;

        /// <inheritdoc/>
        protected override float Opacity => this.settings.InkOpacity;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="InkCanvasExt"/> class.
        /// </summary>
        /// <param name="settings">AnnotationSettings instance.</param>
        /// <param name="unconfirmedInk">InkAnnotation instance.</param>
        internal InkCanvasExt(AnnotationSettings settings, InkAnnotation unconfirmedInk)
        {
            this.settings = settings;
            this.unconfirmedInk = unconfirmedInk;
        }

        #endregion

        #region Methods

        #region Internal Methods

        /// <inheritdoc/>
        internal override void Reset()
        {
            base.Reset();
            // After the base reset, the shared interaction returns to None.
            this.settings.CurrentInteraction = Enums.Interaction.None;
        }

        /// <inheritdoc/>
        public override void OnTouch(PointerEventArgs e)
        {
            // More than one touch is marked as a gesture rather than a stroke.
            this.isGesture = e.Touches.Count() > 1;
            if (!e.IsEraserInverted())
            {
                base.OnTouch(e);

                var result = this.hypostroke.GetCurrentPoint(e, this);

                // The first point of a stroke marks the canvas as changed.
                if (result.IsStart)
                {
                    this.CanvasChanged(true);
                }
            }
            else
            {
                this.OnEraserEnabled(e);
            }

            switch (e.Action)
            {
                case PointerActions.Pressed:
                    this.ResetStylusTouchStatus(e);
                    // Eraser mode becomes true only when it was false and the eraser end is in
                    // use. If it was already true, it becomes false.
                    this.isEraserMode = !this.isEraserMode && e.IsEraserInverted();
                    this.isEraserButtonPressed = e.IsEraserButtonPressed();
                    if (e.IsEraserInverted())
                    {
                        break;
                    }
                    this.OnSingleStrokeStarted(e);

                    // When adding to an existing ink, the stroke is joined, updated and drawn at
                    // once, so a long press without movement still shows on screen.
                    if (this.IsExistingInkAction)
                    {
                        this.hypostroke.HypoJoin();

                        // Updates the hypostroke on long presses, without move action being raised.
                        this.hypostroke.Update();

                        this.DrawFromUi(this.hypostroke.Get());
                        this.DrawFromUi(this.hypostroke.ToHyposhape(new List<Microsoft.Maui.Graphics.PointF>()));
                        this.hypostroke.HypoSplit();
                    }

                    break;
                // Each move starts the hyposhape, adds the current point, closes it, draws the
                // joined stroke and its shape, then splits it again for the next point.
                case PointerActions.Moved when !e.IsEraserInverted():
                    this.DrawFromUi(this.hypostroke.Init());
                    this.DrawFromUi(this.hypostroke.Add(this.hypostroke.GetCurrentPoint(e, this)));
                    this.DrawFromUi(this.hypostroke.End());
                    this.hypostroke.HypoJoin();
                    this.DrawFromUi(this.hypostroke.Get());

                    this.DrawFromUi(this.hypostroke.ToHyposhape(new List<Microsoft.Maui.Graphics.PointF>()));
                    this.hypostroke.HypoSplit();
                    break;
                case PointerActions.Released:
                    this.ResetStylusTouchWithDelay(e);

                    // Releasing after an eraser press or an inverted eraser never completes a
                    // drawing.
                    if (this.isEraserMode && this.isEraserButtonPressed)
                    {
                        break;
                    }

                    if (e.IsEraserInverted())
                    {
                        break;
                    }

                    // A completed drawing redraws the page, adds an ink item, and then clears and
                    // resets the canvas. Otherwise only the single stroke is completed.
                    if (this.OnInkDrawingCompleted(e))
                    {
                        CalvaRo view = this.Parent.GetViewer();
                        view?.RedrawPage(this.PageNumber);
                        view?.Annotation.AddInkItem();
                        this.Clear();
                        this.Reset();
                    }
                    else
                    {
                        this.OnSingleStrokeCompleted(e);
                    }

                    break;
                case PointerActions.Cancelled:
                    // A cancelled pointer discards only the current hypostroke.
                    this.hypostroke.Reset();
                    break;
            }
        }

        /// <inheritdoc/>
        internal override void OnSingleStrokeCompleted(PointerEventArgs e, InkDrawableView? inkView = null)
        {
            // Strokes are turned into an annotation only during a measurement action.
            if (!this.IsMeasurementAction)
            {
                return;
            }

            var points = this.hypostroke.Get();
            // The stroke bounds are divided by ScaleFactor to get page units. For example, bounds
            // of 300×150 at scale 2 give 150×75.
            var bounds = this.BoundsManager.UpdateBounds(points);
            var scale = this.ScaleFactor;
            this.BoundsManager.Width = bounds.Width / scale;
            this.BoundsManager.Height = bounds.Height / scale;
            this.BoundsManager.X = bounds.X / (double)scale;
            this.BoundsManager.Y = bounds.Y / (double)scale;
            var viewer = this.Parent.GetViewer();
            if (viewer == null)
            {
                return;
            }

            // Order matters: map to the viewer, mark the unconfirmed ink complete, leave
            // ink-signature mode and raise the event, and only then clear the viewer's
            // UnconfirmedInk.
            this.PerformMapping(viewer);
            this.SetComplete(this.unconfirmedInk);
            viewer.Annotation.UpdateIsInInkSignatureMode(false);
            this.AnnotationDrawingCompleted?.Invoke(this, new AnnotationEventArgs(this.unconfirmedInk));
            viewer.UnconfirmedInk = null;
        }

        #endregion

        #endregion
    }
}

/*
 * A temporary drawing surface for line, arrow and polygon annotations. It reads stroke thickness,
 * opacity and border style from the shared settings. A missing thickness falls back to 1 and a
 * missing opacity to 1. A set opacity is treated as a percentage, so 50 becomes 0.5. When a shape
 * is completed, it is mapped to the viewer and reported through AnnotationDrawingCompleted, which
 * the owning AnnotationContainerExt handles.
 */
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Annotations;
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;
using System;
using System.Collections.Generic;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ShapeCanvasExt : ShapeCanvas
    {
        #region Fields

        private AnnotationSettings settings;

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the annotation drawing is completed.
        /// </summary>
        internal event EventHandler<AnnotationEventArgs>? AnnotationDrawingCompleted;

        #endregion

        #region Internal Properties

        /// <summary>
        /// Falls back to a new default appearance when no settings instance is present.
        /// </summary>
        AnnotationAppearanceSettings AppearanceSettings => this.settings != null ? this.settings.AppearanceSettings : new AnnotationAppearanceSettings();

        /// <inheritdoc/>
        protected override float StrokeThickness => this.settings.StrokeThickness == null ? AnnotationConstants.DefaultStrokeThickness : (float)this.settings.StrokeThickness;

        /// <inheritdoc/>
        protected override float Opacity => this.settings.Opacity == null ? AnnotationConstants.DefaultOpacity : (float)this.settings.Opacity / 100f;

        /// <inheritdoc/>
        protected override Syncfusion.Maui.Core.Annotations.BorderStyle BorderStyle => this.AppearanceSettings.BorderStyle;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeCanvasExt"/> class.
        /// </summary>
        /// <param name="settings">AnnotationSettings instance.</param>
        /// <param name="shapeType">ShapeType of the annotation.</param>
        internal ShapeCanvasExt(AnnotationSettings settings, ShapeType shapeType)
        {
            this.settings = settings;
            this.ShapeType = shapeType;
        }

        #endregion

        #region Methods

        #region Internal Methods

        /// <inheritdoc />
        internal override void ResetTappedPageNumber(TapEventArgs e)
        {
            // Only arrows recompute the tapped page. Other shapes keep their page number.
            if (this.ShapeType == ShapeType.Arrow)
            {
                var pagePadding = this.FindViewport().GetPagePadding(this.settings.PdfViewer);
                // Single-page layout uses the current page; other layouts use the aligned page.
                var alignedPageNumber = this.settings.PdfViewer.PageLayoutMode == PageLayoutMode.Single ? this.settings.PdfViewer.CurrentPageNumber : this.settings.PdfViewer.AlignedPageNumber;
                // A tap is kept on the page while its Y is above the page bottom plus the arrow
                // margin and the page padding. For example, with a bottom of 800, a margin of 9
                // and padding of 10, Y values below 819 keep the page, and any other value sets
                // the page number to -1.
                this.PageNumber = e.Y < (this.FindViewport().GetPageRect(alignedPageNumber - 1).Bottom + AnnotationConstants.ArrowAnnotationViewMargin + pagePadding) ? alignedPageNumber : -1;
            }
        }

        /// <summary>
        /// Invokes when the shape is completed.
        /// </summary>
        /// <param name="e">PointerEventArgs instance.</param>
        /// <param name="shapeDrawable">ShapeDrawableView instance.</param>
        /// <param name="bounds">The RectF value.</param>
        /// <param name="linePoints">The float array of line points.</param>
        /// <param name="polylinePoints">The points of the polyline.</param>
        internal override void OnShapeCompleted(PointerEventArgs e, ShapeDrawableView shapeDrawable, RectF bounds, float[]? linePoints, List<Microsoft.Maui.Graphics.PointF>? polylinePoints)
        {
            // The base completion runs first. Without a viewer, no mapping happens and no event is
            // raised.
            base.OnShapeCompleted(e, shapeDrawable, bounds, linePoints, polylinePoints);

            var viewer = this.Parent.GetViewer();
            if (viewer == null)
            {
                return;
            }

            this.PerformMapping(viewer);
            this.AnnotationDrawingCompleted?.Invoke(this, new AnnotationEventArgs(this.Annotation));
        }

        #endregion

        #endregion
    }
}

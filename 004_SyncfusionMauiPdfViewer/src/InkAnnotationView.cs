namespace Syncfusion.Maui.PdfViewer
{
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Graphics;
    using Syncfusion.Maui.Core.Annotations;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Represents the ink annotation.
    /// </summary>
    internal partial class InkAnnotationView : InkDrawableView, IAnnotationView
    {
        AnnotationSettings? annotationSettings;
         
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Annotation? annotation;

        /// <summary>
        /// Gets the ZIndex of the Annotation.
        /// </summary>
        internal override int OriginalZIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get;
        }

        /// <summary>
        /// Gets the opacity of the Annotation.
        /// </summary>
        internal override float Opacity
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get;
        }

        /// <summary>
        /// Gets the ZoomFactor of the Annotation.
        /// </summary>
        internal override float OriginalScale
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get;
        }

        /// <summary>
        /// Gets the border width of the Annotation.
        /// </summary>
        internal override float StrokeThickness
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get;
        }

        /// <summary>
        /// Sets the annotation to the view.
        /// </summary>
        public Annotation Annotation
        {
            get => this.annotation!;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Colours are copied only when a different instance is assigned. Reassigning the
                // same annotation after its colours change does not refresh the view.
                if (this.annotation != value)
                {
                    this.annotation = value;
                    // The nullable colours go through ToMauiColor rather than being cast directly.
                    this.StorkeColor = value.Color.ToMauiColor();
                    this.FillColor = value.FillColor.ToMauiColor();
                    this.InvalidateDrawable();
                }
            }
        }

        /// <summary>
        /// Sets the Automation ID for the Ink annotation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAutomationId()
        {
            if (annotation == null)
            {
                return;
            }

            // An unnamed annotation first gets a generated name. That assignment goes through the
            // Name setter and raises Name.
            if (string.IsNullOrEmpty(annotation.Name))
            {
                annotation.Name = PdfViewerUtils.GetGuidName(Guid.NewGuid());
            }

            // A fresh guid is appended on every call, so the automation ID changes each time, even
            // for the same annotation.
            AutomationId = annotation.Name + PdfViewerUtils.GetGuidName(Guid.NewGuid());
        }

        /// <summary>
        /// Performs actions when the view size changes.
        /// </summary>
        /// <param name="width">The new width of the view.</param>
        /// <param name="height">The new height of the view.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSizeAllocated(double width, double height)
        {
            // While the viewer is missing or being torn down, only the base layout runs, and the
            // settings are not read.
            if (PdfViewer == null || PdfViewer.IsDisposing || PdfViewer.IsDisposed)
            {
                base.OnSizeAllocated(width, height);
                return;
            }

            // The settings are cached before the renderer check, so they are set even when sizing
            // ends early.
            annotationSettings = PdfViewer.AnnotationSettings;
            
            if (PdfViewer.Renderer == null)
            {
                base.OnSizeAllocated(width, height);
                return;
            }
            
            // With aggregation on, base sizing runs while the current stroke has no renderer, and
            // the renderer is restored afterwards. Any work base sizing does through that renderer
            // is skipped for aggregated strokes.
            if (annotationSettings.Ink.AggregateInkStrokes)
            {
                var renderer = CurrentStroke.Renderer;
                CurrentStroke.Renderer = null;
                base.OnSizeAllocated(width, height);
                CurrentStroke.Renderer = renderer;
            }
            else
            {
                base.OnSizeAllocated(width, height);
            }
        }
    }
}

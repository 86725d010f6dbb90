namespace Syncfusion.Maui.PdfViewer
{
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Graphics;
    using Syncfusion.Maui.Core.Annotations;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Represents the shape annotation.
    /// </summary>
    internal partial class ShapeAnnotationView : ShapeDrawableView, IAnnotationView
    {
        AnnotationSettings? annotationSettings;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Annotation? annotation;

        /// <summary>
        /// Gets the PageMultiplier of this Annotation.
        /// </summary>
        internal override float PageMultiplier
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get;
        }

        /// <summary>
        /// Gets the ZIndex of this Annotation.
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
        /// Gets the border width of the Annotation.
        /// </summary>
        internal override float StrokeThickness
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get;
        }

        /// <summary>
        /// Gets the zoom factor of the Annotation.
        /// </summary>
        internal override float OriginalScale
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
                // A null colour keeps the view's previous stroke colour, unlike the ink view,
                // which converts whatever value it gets.
                if (value.Color != null)
                {
                    this.StorkeColor = (Color)value.Color;
                }

                // A null fill also keeps the previous fill colour.
                if (value.FillColor != null)
                {
                    this.FillColor = (Color)value.FillColor;
                }

                // There is no same-instance check, so reassigning the annotation always refreshes
                // the colours and redraws.
                this.annotation = value;
                this.InvalidateDrawable();
            }
        }

        /// <summary>
        /// Sets the Automation ID for the annotation view.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAutomationId()
        {
            if (annotation == null)
            {
                return;
            }

            // An unnamed annotation gets a generated name through the Name setter, which raises a
            // Name change.
            if (string.IsNullOrEmpty(annotation.Name))
            {
                annotation.Name = PdfViewerUtils.GetGuidName(Guid.NewGuid());
            }

            // Each call appends a new guid, so two calls on one view give different IDs.
            AutomationId = annotation.Name + PdfViewerUtils.GetGuidName(Guid.NewGuid());
        }
    }
}

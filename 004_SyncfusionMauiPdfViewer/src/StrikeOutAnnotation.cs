using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Interactive;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a strikeOut annotation.
    /// </summary>
    public partial class StrikeOutAnnotation : Annotation
    {
        private PdfPageRotateAngle rotation;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="StrikeOutAnnotation"/> class.
        /// </summary>
        /// <param name="pageNumber">Represents the page number in which the annotation needs to be added.</param>
        /// <param name="textBoundsCollection">Represents the text bounds collection of the highlighted text in the page.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StrikeOutAnnotation(int pageNumber, List<RectF> textBoundsCollection)
        {
            this.PageNumber = pageNumber;
            this.TextBoundsCollection = textBoundsCollection;
            this.bounds = AnnotationGeometry.Union(textBoundsCollection);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StrikeOutAnnotation"/> class.
        /// </summary>
        /// <param name="pageNumber">Represents the page number in which the annotation needs to be added.</param>
        /// <param name="textBoundsCollection">Represents the collection text bounds of the highlighted text in the page.</param>
        /// <param name="bounds">Represents the bounds of the strikeOut annotation</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal StrikeOutAnnotation(int pageNumber, List<RectF> textBoundsCollection, RectF bounds)
        {
            this.PageNumber = pageNumber;
            this.TextBoundsCollection = textBoundsCollection;
            this.Bounds = bounds;
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Internal and write-only, so only code in this assembly can assign the text rectangles,
        /// and none can read them through this property.
        /// </summary>
        internal List<RectF> TextBoundsCollection
        {
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Typed as PdfPageRotateAngle, so the value is one of that enum's named angles unless a
        /// caller casts some other integer to it.
        /// </summary>
        internal PdfPageRotateAngle Rotation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
             
            }
        }
        #endregion
    }
}

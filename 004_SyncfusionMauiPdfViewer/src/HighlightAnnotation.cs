using System.Collections.Generic;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf;

namespace Syncfusion.Maui.PdfViewer
{
	/// <summary>
	/// The HighlightAnnotation class represents a highlight annotation that can be added to a PDF document.
	/// </summary>
	public partial class HighlightAnnotation : Annotation
	{
        #region constructor 

		/// <summary>
		/// Initializes a new instance of the HighlightAnnotation class.
		/// </summary>
		/// <param name="pageNumber">Specifies the number of the page to which the annotation is added.</param>
		/// <param name="textBoundsCollection">Specifies the collection of the boundaries of the text to be highlighted.</param>
		public HighlightAnnotation(int pageNumber, List<RectF> textBoundsCollection) : base()
		{
			// TextBoundsCollection is assigned first because SetBoundsFromChar reads it to derive
			// the bounds.
			this.PageNumber = pageNumber;
			// The list is kept by reference, so later changes to it show up in
			// TextBoundsCollection.
			this.TextBoundsCollection = textBoundsCollection;
			this.SetBoundsFromChar(this.TextBoundsCollection);
		}

        /// <summary>
        /// Initializes a new instance of the HighlightAnnotation class.
        /// </summary>
        /// <param name="pageNumber">Specifies the number of the page to which the annotation is added.</param>
        /// <param name="textBoundsCollection">Specifies the collection of the boundaries of the text to be highlighted.</param>
        /// <param name="bounds">Specifies the bounds of the annotation.</param>
        internal HighlightAnnotation(
		int pageNumber, List<RectF> textBoundsCollection, RectF bounds) : base()
		{
			// The bounds are taken as given and not derived from the text rectangles, so the two
			// can differ.
			this.PageNumber = pageNumber;
			this.TextBoundsCollection = textBoundsCollection;
			this.Bounds = bounds;
		}

        #endregion

        #region Property

        /// <summary>
        /// Specifies the of text in the PdfPageBase that is to be highlighted.
        /// </summary>
        internal List<RectF> TextBoundsCollection { get; set; }

        /// <summary>
        /// Gets or sets the value to indicate the rotation.
        /// </summary>
        internal PdfPageRotateAngle Rotation { get; set; }

        #endregion

    }
}

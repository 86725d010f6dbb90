using System.Runtime.CompilerServices;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf.Interactive;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a square annotation.
    /// </summary>
    public class SquareAnnotation : ShapeAnnotation
    {
        private BorderStyle borderStyle;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SquareAnnotation"/> class.
        /// </summary>
        /// <param name="bounds">The bounds of the square annotation.</param>
        /// <param name="pageNumber">Represents the page number in which the annotation needs to be added.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SquareAnnotation(RectF bounds, int pageNumber)
        {
            this.Bounds = bounds;
            this.PageNumber = pageNumber;
        }        

        /// <summary>
        /// Initializes a new instance of the <see cref="SquareAnnotation"/> class.
        /// </summary>
        /// <param name="bounds">The bounds of the square annotation.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal SquareAnnotation(RectF bounds)
        {
            this.Bounds = bounds;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets BorderStyle of the square annotation without raising notify property.
        /// </summary>
        /// <param name="borderStyle"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetBorderStyleWithoutNotification(BorderStyle borderStyle)
        {
          
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the border style of the square annotation.
        /// </summary>
        public BorderStyle BorderStyle
        {
            // Only a set accessor is declared, so the border style can be assigned but not read
            // back through this property.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }
        #endregion


    }
}

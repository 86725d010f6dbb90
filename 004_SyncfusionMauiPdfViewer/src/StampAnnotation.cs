using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.PdfToImageConverter;
using Syncfusion.Pdf.Interactive;

#if __IOS__|| IOS
using UIKit;
#endif

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a stamp annotation.
    /// </summary>
    public class StampAnnotation : Annotation
    {
        private StampType stampType;
        private string strokeColorUTF;
        private string backGroundColorUTF;
        private string text;
        private string fontFamily;
        private bool isCustomStamp = false;
        private bool isOnReadOnlySignatureField = false;
        private bool isSignature = false;
        private bool isFormFieldSignature;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="StampAnnotation"/> class.
        /// </summary>
        /// <param name="stampType">The type of the stamp icon.</param>
        /// <param name="pageNumber">Represents the page number in which the annotation needs to be added.</param>
        /// <param name="position">The position of the stamp text.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StampAnnotation(StampType stampType, int pageNumber, PointF position)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StampAnnotation"/> class.
        /// </summary>
        /// <param name="pageNumber">Represents the page number in which the annotation needs to be added.</param>
        /// <param name="position">The position of the stamp text.</param>
        /// <param name="text">The text of the stamp.</param>
        /// <param name="fontFamily">The font family of the stamp.</param>
        /// <param name="textColor">The text color of the stamp.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal StampAnnotation(int pageNumber, Point position, string text, string fontFamily, Color textColor)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StampAnnotation"/> class.
        /// </summary>
        /// <param name="position">The position of the stamp text.</param>
        /// <param name="text">The text of the stamp.</param>
        /// <param name="fontFamily">The font family of the stamp.</param>
        /// <param name="textColor">The text color of the stamp.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal StampAnnotation(Point position, string text, string fontFamily, Color textColor)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StampAnnotation"/> class.
        /// </summary>
        /// <param name="stamp">The stream of the stamp image.</param>
        /// <param name="pageNumber">Represents the page number in which the annotation needs to be added.</param>
        /// <param name="bounds">The bounds of the custom stamp image.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StampAnnotation(Stream stamp, int pageNumber, RectF bounds)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StampAnnotation"/> class.
        /// </summary>
        /// <param name="stamp">The stream of the stamp image.</param>
        /// <param name="bounds">The bounds of the custom stamp image.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal StampAnnotation(Stream stamp, RectF bounds)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StampAnnotation"/> class.
        /// </summary>
        /// <param name="bounds">The bounds of the stamp image.</param>
        /// <param name="pageNumber">Represents the page number in which the annotation needs to be added.</param>
        /// <param name="loadedStampAnnotation">The Loaded PDF stamp annotation.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal StampAnnotation(RectF bounds, int pageNumber, PdfLoadedRubberStampAnnotation loadedStampAnnotation)
        {

        }

        #endregion

        #region Public methods

        /// <summary>
        /// Method used to update the stamp opacity in the stamp annotation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void UpdateStampOpacity()
        {
           
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetStampColors(StampType icon)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetView()
        {

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetView(Stream stream)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void StampSizeFromStampType(StampType stampType)
        {
          
        }



        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the type of the stamp.
        /// </summary>
        public StampType StampType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
               
            }
        }

        /// <summary>
        /// Gets or sets the position of the stamp annotation.
        /// </summary>
        internal Point Position
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
               
            }
        }

        /// <summary>
        /// Gets or sets the custom stamp type.
        /// </summary>
        internal bool IsCustomStamp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
               
            }
        }

        /// <summary>
        /// Gets or sets the value determines whether the removed stamp annotation is in read-only signature field
        /// </summary>
        internal bool IsOnReadOnlySignatureField
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Gets or sets the value determines whether the removed stamp annotation is signature stamp annotation.
        /// </summary>
        public bool IsSignature
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Gets or sets the value determines whether the removed stamp annotation is signature stamp annotation.
        /// </summary>
        internal bool IsFormFieldSignature
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }

        /// <summary>
        /// Gets or sets the bounds of the stamp annotation.
        /// </summary>
        public RectF Bounds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
               
            }
        }

        /// <summary>
        /// Gets or sets the bounds of the signature stamp annotation.
        /// </summary>
        [SuppressMessage("Design", "CA1044:Write only properties should not exist", Justification = "<Pending>")]
        internal RectF SignatureBounds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                
            }
        }
        #endregion

    }
}

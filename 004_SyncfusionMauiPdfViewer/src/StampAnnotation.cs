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
            this.PageNumber = pageNumber;
            this.stampType = stampType;
            this.Position = position;
            this.StampSizeFromStampType(stampType);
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
            this.PageNumber = pageNumber;
            this.text = text;
            this.fontFamily = fontFamily;
            this.Color = textColor;
            this.isCustomStamp = true;
            this.bounds = new RectF((float)position.X, (float)position.Y, (text.Length * 10) + 20, 30);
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
            this.PageNumber = pageNumber;
            this.bounds = bounds;
            this.isCustomStamp = !System.Enum.TryParse(loadedStampAnnotation.GetIconName(), out this.stampType);
            this.text = loadedStampAnnotation.Text;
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
            // The stamp's name in capitals, about 10 points a letter, between margins.
            this.bounds = new RectF(this.bounds.X, this.bounds.Y, (stampType.ToString().Length * 10) + 20, 30);
        }



        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the type of the stamp.
        /// </summary>
        public StampType StampType
        {
            get => this.stampType;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.stampType = value;
                this.OnPropertyChanged(nameof(StampType));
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
                this.bounds = new RectF((float)value.X, (float)value.Y, this.bounds.Width, this.bounds.Height);
            }
        }

        /// <summary>
        /// Gets or sets the custom stamp type.
        /// </summary>
        internal bool IsCustomStamp
        {
            get => this.isCustomStamp;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.isCustomStamp = value;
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
            get => this.bounds;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Bounds = value;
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

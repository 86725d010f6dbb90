using Microsoft.Maui.Graphics;
using Syncfusion.Pdf;

namespace Syncfusion.Maui.PdfViewer
{
	/// <summary>
	/// The FreeTextAnnotation class represents a free text annotation that can be added to a PDF document.
	/// </summary>
	public partial class FreeTextAnnotation : Annotation
	{
		/// <summary>
		/// Specifies the text in the free text annotation.
		/// </summary>
		string? text;

		/// <summary>
		/// Specifies the fontsize of the free text annotation.
		/// </summary>
		double fontSize;

		/// <summary>
		/// Specifies the border thickness of the free text annotation.
		/// </summary>
		float borderThickness;

		/// <summary>
		/// Constructor
		/// </summary>
		public FreeTextAnnotation(string text, int pageNumber, RectF bounds) : base() 
        {
			// These are assigned through the properties, so Text and Bounds raise their change
			// notifications during construction.
			this.Text = text;
			this.PageNumber= pageNumber;
			this.Bounds = bounds;
        }

        /// <summary>
        /// Gets or sets a bool value that determines whether created as new annotation.
        /// </summary>
        internal bool IsNewlyAdded { set; get; } = false;
        /// <summary>
        /// Gets or sets a bool value that determines whether the bounds are changed manually.
        /// </summary>
        internal bool IsManuallyResized { get; set; }

        /// <summary>
        /// Gets or sets the label state of the annotation
        /// </summary>
        internal bool IsChangedToLabel { get; set; } = false;

        /// <summary>
        /// Gets or sets the auto resize state of the annotation
        /// </summary>
        internal bool IsAutoResizeRequired { get; set; } = false;

        /// <summary>
        /// Gets or sets the rotation of the Freetext annotation.
        /// </summary>
        internal double FreeTextRotation { get; set; }

		/// <summary>
		/// Gets or sets the <see cref="FontSize"/> for FreeTextAnnotation.
		/// </summary>
        public double FontSize
        {
            get
            {
                return this.fontSize;
            }

            set
            {
                this.fontSize = value;
                this.OnPropertyChanged("FontSize");
            }
        }

		/// <summary>
		/// Gets or sets the <see cref="BorderColor"/> for FreeTextAnnotation.
		/// </summary>
        public Color BorderColor
        {
            get
            {
                // BorderColor has no storage of its own; it reads and writes the base Color, so
                // changing either changes both.
                return this.Color;
            }

            set
            {
                // Unlike SetBorderColor, this setter raises no BorderColor notification of its
                // own.
                this.Color = value;
            }
        }

		/// <summary>
		/// Gets or sets the <see cref="BorderWidth"/> for FreeTextAnnotation.
		/// </summary>
        public float BorderWidth
        {
            get
            {
                return this.borderThickness;
            }

            set
            {
                this.borderThickness = value;
                this.OnPropertyChanged("BorderWidth");
            }
        }

		/// <summary>
		/// Gets or sets the <see cref="Text"/> for FreeTextAnnotation.
		/// </summary>
        public string Text
        {
            get
            {
                return this.text;
            }

            set
            {
                this.text = value;
                this.OnPropertyChanged("Text");
            }
        }

		/// <summary>
		/// Gets or sets the <see cref="Bounds"/> for FreeTextAnnotation.
		/// </summary>
        public RectF Bounds
		{
			get
			{
				return this.bounds;
			}

			set
			{
				// This stores into the base bounds field and raises Bounds on every assignment,
				// even for an equal value.
				this.bounds = value;
				this.OnPropertyChanged("Bounds");
			}
		}

        /// <summary>
        /// Sets the size of the text in the free text annotation.
        /// </summary>
        /// <param name="textSize">Specifies the size of the text in the PDF document.</param>
        internal void SetTextSize(float textSize)
        {
            // The float is widened to double and stored directly, and the notification raised is
            // the same one the FontSize setter raises.
            this.fontSize = textSize;
            this.OnPropertyChanged(nameof(FontSize));
        }

        /// <summary>
        /// Sets the size of the borders in the free text annotation.
        /// </summary>
        /// <param name="thickness">Specifies the thickness of the borders in the PDF document.</param>
        internal void SetBorderThickness(float thickness)
        {
            // This has the same effect as setting BorderWidth: both store the field and raise
            // BorderWidth.
            this.borderThickness = thickness;
            this.OnPropertyChanged(nameof(BorderWidth));
        }

        /// <summary>
        /// Sets the color of the borders in the free text annotation.
        /// </summary>
        /// <param name="color">Specifies the color of the borders in the PDF document.</param>
        internal void SetBorderColor(Color color)
        {
            this.Color = color;
            this.OnPropertyChanged(nameof(BorderColor));
        }

        /// <summary>
        /// Sets the rotation of the annotation.
        /// </summary>
        /// <param name="rotation">Specified the rotation of the annotation.</param>
        internal void SetFreeTextRotation(PdfPageRotateAngle rotation)
        {
            // The enum member's underlying number is stored as is, with no conversion, and no
            // change notification is raised.
            this.FreeTextRotation = (double)rotation;
        }
    }
}

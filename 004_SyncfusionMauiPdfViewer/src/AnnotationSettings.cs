namespace Syncfusion.Maui.PdfViewer
{
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Graphics;

    /// <summary>
    /// Contains the settings for annotations.
    /// </summary>
    public partial class AnnotationSettings : BaseAnnotationSettings
    {
        #region Fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string? author;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ShapeAnnotationSettings? square;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ShapeAnnotationSettings? circle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ShapeAnnotationSettings? line;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ShapeAnnotationSettings? arrow;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ShapeAnnotationSettings? polyline;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ShapeAnnotationSettings? polygon;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private InkAnnotationSettings? ink;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private StampAnnotationSettings? stamp;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TextMarkupAnnotationSettings? highlight;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TextMarkupAnnotationSettings? strikeOut;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TextMarkupAnnotationSettings? underline;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TextMarkupAnnotationSettings? squiggly;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private StickyNoteAnnotationSettings? stickyNote;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private InkEraserSettings? inkEraser;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FreeTextAnnotationSettings? freeText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AnnotationSelectorSettings? selector;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the author name of the annotation.
        /// </summary>
        public string? Author 
        { 
            get => author;
            set
            {
                // Unlike the per-type settings below, Author accepts null and reports the change.
                if (author != value)
                {
                    author = value;
                    this.OnPropertyChanged(nameof(Author));
                }
            }
        }

        /// <summary>
        /// Gets and sets the settings for square annotation.
        /// </summary>
        public ShapeAnnotationSettings? Square
        {
            get => square;
            set
            {
                // A null value is ignored, so a category's settings can be replaced but never
                // cleared. The event name is a string literal and has to be kept the same as the
                // property name by hand.
                if (value != null && square != value)
                {
                    square = value;
                    this.OnPropertyChanged("Square");
                }
            }
        }

        /// <summary>
        /// Gets and sets the settings for circle annotation.
        /// </summary>
        public ShapeAnnotationSettings? Circle
        {
            get => circle;
            set
            {
                // The same null rule as Square applies; null keeps the current circle settings.
                if (value != null && circle != value)
                {
                    circle = value;
                    this.OnPropertyChanged("Circle");
                }
            }
        }

        /// <summary>
        /// Gets and sets the settings for Line annotation.
        /// </summary>
        public ShapeAnnotationSettings? Line
        {
            get => line;
            set
            {
                // Line shares the ShapeAnnotationSettings type with the other shapes, but each
                // shape has its own field, so their defaults can differ.
                if (value != null && line != value)
                {
                    line = value;
                    this.OnPropertyChanged("Line");
                }
            }
        }

        /// <summary>
        /// Gets and sets the settings for Arrow annotation.
        /// </summary>
        public ShapeAnnotationSettings? Arrow
        {
            get => arrow;
            set
            {
                // Arrow uses the same settings type as Line but a separate instance, so an arrow's
                // appearance can differ from a line's.
                if (value != null && arrow != value)
                {
                    arrow = value;
                    this.OnPropertyChanged("Arrow");
                }
            }
        }

        /// <summary>
        /// Gets and sets the settings for polyline annotation.
        /// </summary>
        public ShapeAnnotationSettings? Polyline
        {
            get => polyline;
            set
            {
                // A null value keeps the current polyline settings.
                if (value != null && polyline != value)
                {
                    polyline = value;
                    this.OnPropertyChanged("Polyline");
                }
            }
        }

        /// <summary>
        /// Gets and sets the settings for polygon annotation.
        /// </summary>
        public ShapeAnnotationSettings? Polygon
        {
            get => polygon;
            set
            {
                // A null value keeps the current polygon settings.
                if (value != null && polygon != value)
                {
                    polygon = value;
                    this.OnPropertyChanged("Polygon");
                }
            }
        }

        /// <summary>
        /// Gets and sets the settings for ink annotation.
        /// </summary>
        public InkAnnotationSettings? Ink
        {
            get
            {
                // InkAnnotationView reads this getter during size allocation to check
                // AggregateInkStrokes.
                return ink;
            }

            set
            {
                // A null value keeps the current ink settings, so the getter keeps returning the
                // earlier instance.
                if (value != null && ink != value)
                {
                    ink = value;
                    this.OnPropertyChanged("Ink");
                }
            }
        }

        /// <summary>
        /// Gets and sets the settings for stamp annotation.
        /// </summary>
        public StampAnnotationSettings? Stamp
        {
            get => stamp;
            set
            {
                // A null value keeps the current stamp settings.
                if (value != null && stamp != value)
                {
                    stamp = value;
                    this.OnPropertyChanged("Stamp");
                }
            }
        }

        /// <summary>
        /// Gets or sets the settings for highlight annotation.
        /// </summary>
        public TextMarkupAnnotationSettings? Highlight
        {
            get => highlight;
            set
            {
                // Highlight, StrikeOut, Underline and Squiggly share TextMarkupAnnotationSettings
                // but each holds its own instance. A null value keeps the current one.
                if (value != null && highlight != value)
                {
                    highlight = value;
                    this.OnPropertyChanged("Highlight");
                }
            }
        }

        /// <summary>
        /// Gets or sets the settings for strikeout annotation.
        /// </summary>
        public TextMarkupAnnotationSettings? StrikeOut
        {
            get => strikeOut;
            set
            {
                // A null value keeps the current strikeout settings.
                if (value != null && strikeOut != value)
                {
                    strikeOut = value;
                    this.OnPropertyChanged("StrikeOut");
                }
            }
        }

        /// <summary>
        /// Gets or sets the settings for underline annotation.
        /// </summary>
        public TextMarkupAnnotationSettings? Underline
        {
            get => underline;
            set
            {
                // A null value keeps the current underline settings.
                if (value != null && underline != value)
                {
                    underline = value;
                    this.OnPropertyChanged("Underline");
                }
            }
        }

        /// <summary>
        /// Gets or sets the settings for squiggly annotation.
        /// </summary>
        public TextMarkupAnnotationSettings? Squiggly
        {
            get => squiggly;
            set
            {
                // A null value keeps the current squiggly settings.
                if (value != null && squiggly != value)
                {
                    squiggly = value;
                    this.OnPropertyChanged("Squiggly");
                }
            }
        }

        /// <summary>
        /// Gets and sets the settings for sticky note annotation.
        /// </summary>
        public StickyNoteAnnotationSettings? StickyNote
        {
            get => stickyNote;
            set
            {
                // A null value keeps the current sticky note settings.
                if (value != null && stickyNote != value)
                {
                    stickyNote = value;
                    this.OnPropertyChanged("StickyNote");
                }
            }
        }

        /// <summary>
        /// Gets or sets the settings for ink eraser.
        /// </summary>
        public InkEraserSettings? InkEraser
        {
            get => inkEraser;
            set
            {
                // A null value keeps the current ink eraser settings.
                if (value != null && inkEraser != value)
                {
                    inkEraser = value;
                    this.OnPropertyChanged("InkEraser");
                }
            }
        }

        /// <summary>
        /// Gets or sets the settings for free text annotation.
        /// </summary>
        public FreeTextAnnotationSettings? FreeText
        {
            get => freeText;
            set
            {
                // A null value keeps the current free text settings.
                if (value != null && freeText != value)
                {
                    freeText = value;
                    this.OnPropertyChanged("FreeText");
                }
            }
        }

        /// <summary>
        /// Gets or sets the settings to set default options of selection UI
        /// </summary>
        public AnnotationSelectorSettings? Selector
        {
            get => selector;
            set
            {
                // Unlike the other settings, Selector accepts null, does not compare the values
                // and raises no change event.
                selector = value;
            }
        }
        #endregion
    }
}

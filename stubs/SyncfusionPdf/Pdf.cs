// Stands in for the Syncfusion PDF library's base namespace (Syncfusion.Pdf): its exception, page
// rotation, the text lines of a page (read with PdfPig, see Exporting.cs) and the form settings a
// loaded document carries.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Graphics;
using Syncfusion.Drawing;
using Syncfusion.Pdf.Exporting;

namespace Syncfusion.Pdf
{
    /// <summary>
    /// Thrown when a document cannot be opened or saved. A missing or wrong password gives the
    /// message "Password is required or incorrect.".
    /// </summary>
    public class PdfException : Exception
    {
        public PdfException(string message)
            : base(message)
        {
        }

        public PdfException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>Clockwise rotation of a page as displayed (the page's /Rotate entry).</summary>
    public enum PdfPageRotateAngle
    {
        RotateAngle0,
        RotateAngle90,
        RotateAngle180,
        RotateAngle270,
    }

    /// <summary>Direction of text runs a <see cref="TextLineCollection"/> keeps.</summary>
    public enum TextOrientation
    {
        /// <summary>Only text that runs left to right on the displayed page.</summary>
        Horizontal,
    }

    /// <summary>What is found at a position on a page; <see cref="Empty"/> when nothing is.</summary>
    public class TextInfo
    {
        /// <summary>Nothing found.</summary>
        public static readonly TextInfo Empty = new TextInfo();

        internal TextInfo()
        {
        }
    }

    /// <summary>
    /// One line of a page's text. Bounds and letter boxes are in page points, origin at the top-left
    /// of the page as displayed, y downwards.
    /// </summary>
    public class TextLine : TextInfo
    {
        internal TextLine(int index, PdfTextLineData data)
        {
            Index = index;
            Text = data.Text;
            Bounds = ToRectangle(data.Bounds);
            LetterBounds = data.Boxes.Select(ToRectangle).ToList();
        }

        /// <summary>Position of the line in its collection, in reading order.</summary>
        public int Index { get; }

        /// <summary>The words of the line joined by single spaces.</summary>
        public string Text { get; }

        /// <summary>The box around the line.</summary>
        public RectangleF Bounds { get; }

        /// <summary>One box per character of <see cref="Text"/> (a space gets the gap between its words).</summary>
        public IReadOnlyList<RectangleF> LetterBounds { get; }

        internal static RectangleF ToRectangle(Rect rect) =>
            new RectangleF((float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height);
    }

    /// <summary>
    /// The text lines of a page, in reading order. The lines are made again when
    /// <see cref="Orientation"/> or <see cref="IsMergeTableElements"/> changes.
    /// </summary>
    public class TextLineCollection : IReadOnlyList<TextLine>
    {
        private readonly object gate = new object();
        private readonly PdfPageText text;
        private TextOrientation? orientation;
        private bool isMergeTableElements = true;
        private List<TextLine>? lines;

        internal TextLineCollection(PdfPageText text)
        {
            this.text = text;
        }

        /// <summary>Which text runs are kept; null (the default) keeps every direction.</summary>
        public TextOrientation? Orientation
        {
            get => orientation;
            set
            {
                lock (gate)
                {
                    orientation = value;
                    lines = null;
                }
            }
        }

        /// <summary>
        /// True (the default) joins everything on one baseline into one line; false keeps columns and
        /// table cells that a wide gap separates as lines of their own.
        /// </summary>
        public bool IsMergeTableElements
        {
            get => isMergeTableElements;
            set
            {
                lock (gate)
                {
                    isMergeTableElements = value;
                    lines = null;
                }
            }
        }

        public int Count => Lines.Count;

        public TextLine this[int index] => Lines[index];

        /// <summary>
        /// The line at a position (page points, top-left origin). A point on no line but level with
        /// lines gives the nearest of them; when <paramref name="isMoreThanOneColumn"/> is true only a
        /// line whose box holds the point (within half its height) counts. Otherwise
        /// <see cref="TextInfo.Empty"/>.
        /// </summary>
        public TextInfo GetLineFromPosition(Point position, bool isMoreThanOneColumn)
        {
            TextLine? best = null;
            double bestDistance = double.MaxValue;
            foreach (var line in Lines)
            {
                var bounds = line.Bounds;
                if (position.Y < bounds.Y || position.Y > bounds.Y + bounds.Height)
                    continue;
                double distance = position.X < bounds.X ? bounds.X - position.X
                    : position.X > bounds.X + bounds.Width ? position.X - (bounds.X + bounds.Width) : 0;
                if (isMoreThanOneColumn && distance > bounds.Height / 2)
                    continue;
                if (distance < bestDistance)
                {
                    best = line;
                    bestDistance = distance;
                }
            }

            return best ?? TextInfo.Empty;
        }

        /// <summary>True when the text level with the position is laid out in more than one column.</summary>
        public bool IsMorethanOneColumn(Point position) => text.HasColumnsAt(position);

        public IEnumerator<TextLine> GetEnumerator() => Lines.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private List<TextLine> Lines
        {
            get
            {
                lock (gate)
                {
                    if (lines == null)
                    {
                        var data = text.BuildLines(orientation == TextOrientation.Horizontal, isMergeTableElements);
                        lines = data.Select((line, index) => new TextLine(index, line)).ToList();
                    }

                    return lines;
                }
            }
        }
    }

    /// <summary>The scale at which a page's form fields are drawn when flattened for display.</summary>
    public class FlattenFormInfo
    {
        public float PageScaleFactor { get; set; }
    }

    /// <summary>Which items the form field colour palette applies to.</summary>
    public enum FormFieldColorPalleteType
    {
        FormField,
    }

    /// <summary>
    /// Highlight colours for form fields when the document's pages are drawn with them. This library
    /// draws no pages, so the colours are kept for whoever draws.
    /// </summary>
    public class PdfFormFieldColorPallete
    {
        /// <summary>What the palette applies to; null (the default) leaves fields uncoloured.</summary>
        public FormFieldColorPalleteType? Type { get; set; }

        public System.Drawing.Color HighlightFormFieldColor { get; set; }

        public System.Drawing.Color UnHighlightFormFieldColor { get; set; }
    }

    /// <summary>Hints for drawing flattened form fields.</summary>
    public class PdfFlattenOption
    {
        public PdfFormFlattenOptions FormFlattenOptions { get; } = new PdfFormFlattenOptions();
    }

    /// <summary>Per-page flatten hints, keyed by zero-based page index.</summary>
    public class PdfFormFlattenOptions
    {
        public Dictionary<int, FlattenFormInfo> PageValues { get; } = new Dictionary<int, FlattenFormInfo>();
    }

    /// <summary>
    /// Form options of a loaded document. A value named "Form" in <see cref="FlattenOptions"/> (of any
    /// enum type) flattens every form field when the document is saved.
    /// </summary>
    public class PdfFormSettings
    {
        public List<Enum> FlattenOptions { get; } = new List<Enum>();

        internal bool FlattensForm => FlattenOptions.Any(option => option.ToString() == "Form");
    }
}

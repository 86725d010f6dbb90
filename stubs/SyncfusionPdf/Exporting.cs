// Stands in for the Syncfusion PDF library's text exporting (Syncfusion.Pdf.Exporting): the text of
// a page as words with letter boxes, grouped into lines, and searched. Hands on to PdfPig.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Maui.Graphics;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.DocumentLayoutAnalysis.WordExtractor;
using PigDocument = UglyToad.PdfPig.PdfDocument;
using PigOptions = UglyToad.PdfPig.ParsingOptions;

namespace Syncfusion.Pdf.Exporting
{
    /// <summary>
    /// The text of one loaded document, read with PdfPig from the bytes the document came from.
    /// Coordinates are page points with the origin at the top-left of the page as displayed (crop
    /// box, page rotation applied) and y downwards. Pages are read once and kept; safe to use from
    /// several threads.
    /// </summary>
    internal sealed class PdfDocumentText : IDisposable
    {
        private readonly object gate = new object();
        private readonly Dictionary<int, PdfPageText> pages = new Dictionary<int, PdfPageText>();
        private byte[] bytes;
        private string? password;
        private PigDocument? document;
        private bool unreadable;

        internal PdfDocumentText(byte[] bytes, string? password)
        {
            this.bytes = bytes;
            this.password = password;
        }

        /// <summary>The text of the page at the zero-based index; no text when PdfPig cannot read the file.</summary>
        internal PdfPageText GetPage(int index)
        {
            lock (gate)
            {
                if (pages.TryGetValue(index, out var text))
                    return text;

                var pig = OpenDocument();
                text = pig != null && index >= 0 && index < pig.NumberOfPages
                    ? PdfPageText.FromPage(pig.GetPage(index + 1))
                    : PdfPageText.Empty;
                pages[index] = text;
                return text;
            }
        }

        /// <summary>Starts over from new bytes (after a save wrote the changed document).</summary>
        internal void Reset(byte[] newBytes, string? newPassword)
        {
            lock (gate)
            {
                document?.Dispose();
                document = null;
                unreadable = false;
                pages.Clear();
                bytes = newBytes;
                password = newPassword;
            }
        }

        public void Dispose()
        {
            lock (gate)
            {
                document?.Dispose();
                document = null;
                pages.Clear();
            }
        }

        private PigDocument? OpenDocument()
        {
            if (document != null || unreadable)
                return document;
            try
            {
                var options = new PigOptions { UseLenientParsing = true, SkipMissingFonts = true };
                if (!string.IsNullOrEmpty(password))
                    options.Password = password;
                document = PigDocument.Open(bytes, options);
            }
            catch (Exception)
            {
                unreadable = true;
            }

            return document;
        }
    }

    /// <summary>One word: its characters, one box per character, and whether it runs left to right.</summary>
    internal sealed class PdfTextWord
    {
        internal PdfTextWord(string text, List<Rect> boxes, bool horizontal)
        {
            Text = text;
            Boxes = boxes;
            Horizontal = horizontal;
            Bounds = PdfPageText.Union(boxes, 0, boxes.Count);
        }

        internal string Text { get; }

        internal List<Rect> Boxes { get; }

        internal Rect Bounds { get; }

        internal bool Horizontal { get; }
    }

    /// <summary>A line of text: the words joined by single spaces, one box per character.</summary>
    internal sealed class PdfTextLineData
    {
        internal PdfTextLineData(string text, List<Rect> boxes, Rect bounds)
        {
            Text = text;
            Boxes = boxes;
            Bounds = bounds;
        }

        internal string Text { get; }

        internal List<Rect> Boxes { get; }

        internal Rect Bounds { get; }
    }

    /// <summary>The words of one page and the lines and matches made from them.</summary>
    internal sealed class PdfPageText
    {
        internal static readonly PdfPageText Empty = new PdfPageText(new List<PdfTextWord>());

        private PdfPageText(List<PdfTextWord> words)
        {
            Words = words;
        }

        internal List<PdfTextWord> Words { get; }

        internal static PdfPageText FromPage(Page page)
        {
            // PdfPig gives letters relative to the displayed page (crop box and rotation applied),
            // with y upwards; flip y against the displayed height.
            double height = page.Height;
            var words = new List<PdfTextWord>();
            foreach (var word in NearestNeighbourWordExtractor.Instance.GetWords(page.Letters))
            {
                var text = new StringBuilder();
                var boxes = new List<Rect>();
                foreach (var letter in word.Letters)
                {
                    if (string.IsNullOrWhiteSpace(letter.Value))
                        continue;
                    var box = ToDisplay(letter.BoundingBox, height);
                    foreach (char c in letter.Value)
                    {
                        text.Append(c);
                        boxes.Add(box);
                    }
                }

                if (text.Length > 0)
                    words.Add(new PdfTextWord(text.ToString(), boxes, word.TextOrientation == UglyToad.PdfPig.Content.TextOrientation.Horizontal));
            }

            return new PdfPageText(words);
        }

        /// <summary>
        /// Groups the words into lines in reading order. Left-to-right words on one baseline form a
        /// row; when <paramref name="merge"/> is false a row is split where the gap between two words
        /// is wider than the row is high (columns, table cells). Words in other directions are lines
        /// of their own, after the rows, unless <paramref name="horizontalOnly"/> leaves them out.
        /// </summary>
        internal List<PdfTextLineData> BuildLines(bool horizontalOnly, bool merge)
        {
            var lines = new List<PdfTextLineData>();
            foreach (var row in GroupRows(Words.Where(w => w.Horizontal)))
            {
                double rowHeight = row.Max(w => w.Bounds.Height);
                int start = 0;
                for (int i = 1; i <= row.Count; i++)
                {
                    bool split = i == row.Count
                        || (!merge && row[i].Bounds.Left - row[i - 1].Bounds.Right > Math.Max(rowHeight, 1));
                    if (split)
                    {
                        lines.Add(MakeLine(row.GetRange(start, i - start)));
                        start = i;
                    }
                }
            }

            if (!horizontalOnly)
            {
                foreach (var word in Words.Where(w => !w.Horizontal).OrderBy(w => w.Bounds.Top).ThenBy(w => w.Bounds.Left))
                    lines.Add(MakeLine(new List<PdfTextWord> { word }));
            }

            return lines;
        }

        /// <summary>Match boxes of <paramref name="text"/> within the lines, in reading order.</summary>
        internal List<Rect> Find(string text, bool matchCase)
        {
            var matches = new List<Rect>();
            if (string.IsNullOrEmpty(text))
                return matches;

            var comparison = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            foreach (var line in BuildLines(false, true))
            {
                int from = 0;
                while (from <= line.Text.Length - text.Length)
                {
                    int at = line.Text.IndexOf(text, from, comparison);
                    if (at < 0)
                        break;
                    matches.Add(Union(line.Boxes, at, text.Length));
                    from = at + text.Length;
                }
            }

            return matches;
        }

        /// <summary>True when the row of text at the point's height is split into more than one column.</summary>
        internal bool HasColumnsAt(Point position)
        {
            int count = 0;
            foreach (var line in BuildLines(true, false))
            {
                if (position.Y >= line.Bounds.Top && position.Y <= line.Bounds.Bottom)
                    count++;
            }

            return count > 1;
        }

        internal static Rect Union(List<Rect> boxes, int start, int count)
        {
            if (count <= 0 || start >= boxes.Count)
                return Rect.Zero;
            double left = double.MaxValue, top = double.MaxValue, right = double.MinValue, bottom = double.MinValue;
            int end = count >= boxes.Count - start ? boxes.Count : start + count;
            for (int i = start; i < end; i++)
            {
                left = Math.Min(left, boxes[i].Left);
                top = Math.Min(top, boxes[i].Top);
                right = Math.Max(right, boxes[i].Right);
                bottom = Math.Max(bottom, boxes[i].Bottom);
            }

            return new Rect(left, top, right - left, bottom - top);
        }

        private static Rect ToDisplay(PdfRectangle box, double pageHeight)
        {
            double left = Math.Min(Math.Min(box.TopLeft.X, box.TopRight.X), Math.Min(box.BottomLeft.X, box.BottomRight.X));
            double right = Math.Max(Math.Max(box.TopLeft.X, box.TopRight.X), Math.Max(box.BottomLeft.X, box.BottomRight.X));
            double low = Math.Min(Math.Min(box.TopLeft.Y, box.TopRight.Y), Math.Min(box.BottomLeft.Y, box.BottomRight.Y));
            double high = Math.Max(Math.Max(box.TopLeft.Y, box.TopRight.Y), Math.Max(box.BottomLeft.Y, box.BottomRight.Y));
            return new Rect(left, pageHeight - high, right - left, high - low);
        }

        private static List<List<PdfTextWord>> GroupRows(IEnumerable<PdfTextWord> words)
        {
            // A word joins a row when at least half of the lower of the two heights overlaps the
            // row's first word; rows are ordered top to bottom, words in a row left to right.
            var rows = new List<List<PdfTextWord>>();
            foreach (var word in words.OrderBy(w => w.Bounds.Center.Y).ThenBy(w => w.Bounds.Left))
            {
                List<PdfTextWord>? row = null;
                foreach (var candidate in rows)
                {
                    var first = candidate[0].Bounds;
                    double overlap = Math.Min(first.Bottom, word.Bounds.Bottom) - Math.Max(first.Top, word.Bounds.Top);
                    if (overlap >= 0.5 * Math.Min(first.Height, word.Bounds.Height))
                    {
                        row = candidate;
                        break;
                    }
                }

                if (row == null)
                {
                    row = new List<PdfTextWord>();
                    rows.Add(row);
                }

                row.Add(word);
            }

            foreach (var row in rows)
                row.Sort((a, b) => a.Bounds.Left.CompareTo(b.Bounds.Left));
            rows.Sort((a, b) => a.Min(w => w.Bounds.Top).CompareTo(b.Min(w => w.Bounds.Top)));
            return rows;
        }

        private static PdfTextLineData MakeLine(List<PdfTextWord> words)
        {
            var bounds = Union(words.SelectMany(w => w.Boxes).ToList(), 0, int.MaxValue);
            var text = new StringBuilder();
            var boxes = new List<Rect>();
            for (int i = 0; i < words.Count; i++)
            {
                if (i > 0)
                {
                    // The space between two words gets the box of the gap.
                    double left = words[i - 1].Bounds.Right;
                    double right = Math.Max(left, words[i].Bounds.Left);
                    text.Append(' ');
                    boxes.Add(new Rect(left, bounds.Top, right - left, bounds.Height));
                }

                text.Append(words[i].Text);
                boxes.AddRange(words[i].Boxes);
            }

            return new PdfTextLineData(text.ToString(), boxes, bounds);
        }
    }
}

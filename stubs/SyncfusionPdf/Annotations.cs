// Stands in for the Syncfusion PDF library's annotation drawing (Syncfusion.Pdf.Annotations):
// flattening widget appearances into page content and writing choice-field appearances. Hands on
// to PDFsharp's object model.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using PdfSharp.Pdf;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Pdf.Annotations
{
    /// <summary>
    /// Draws annotations' normal appearances into their pages and removes the annotations (PDF
    /// 32000-1, 12.5.5: the appearance box, transformed by its matrix, is fitted to the annotation
    /// rectangle). Drawing is collected per page and written by <see cref="WriteContents"/>, wrapped
    /// so the page's own graphics state does not leak into it.
    /// </summary>
    internal sealed class PdfAppearanceFlattener
    {
        private readonly PdfLoadedDocument document;
        private readonly Dictionary<int, StringBuilder> drawing = new Dictionary<int, StringBuilder>();

        internal PdfAppearanceFlattener(PdfLoadedDocument document)
        {
            this.document = document;
        }

        internal void Flatten(PdfDictionary annotation)
        {
            int pageIndex = document.PageIndexOfAnnotation(annotation);
            if (pageIndex < 0)
                return;
            var page = document.SharpPage(pageIndex);

            int flags = (int)(PdfObjects.Number(PdfObjects.Get(annotation, "/F")) ?? 0);
            bool hidden = (flags & 2) != 0 || (flags & 32) != 0;
            var appearance = NormalAppearance(annotation);
            var rect = PdfObjects.Rectangle(PdfObjects.Get(annotation, "/Rect"));
            if (!hidden && appearance != null && rect != null)
                Draw(pageIndex, page, appearance, rect);

            var annots = PdfObjects.Array(PdfObjects.Get(page, "/Annots"));
            PdfObjects.RemoveFrom(annots, annotation);
            var popup = PdfObjects.Dictionary(PdfObjects.Get(annotation, "/Popup"));
            if (popup != null)
                PdfObjects.RemoveFrom(annots, popup);
        }

        internal void WriteContents()
        {
            foreach (var entry in drawing)
            {
                var page = document.SharpPage(entry.Key);
                page.Contents.PrependContent().CreateStream(Encoding.ASCII.GetBytes("q\n"));
                page.Contents.AppendContent().CreateStream(Encoding.ASCII.GetBytes("Q\n" + entry.Value));
            }

            drawing.Clear();
        }

        private static PdfDictionary? NormalAppearance(PdfDictionary annotation)
        {
            var appearances = PdfObjects.Dictionary(PdfObjects.Get(annotation, "/AP"));
            var normal = appearances == null ? null : PdfObjects.Dictionary(PdfObjects.Get(appearances, "/N"));
            if (normal == null || normal.Stream != null)
                return normal;
            string? state = PdfObjects.Text(PdfObjects.Get(annotation, "/AS"));
            return state == null ? null : PdfObjects.Dictionary(PdfObjects.Get(normal, "/" + state));
        }

        private void Draw(int pageIndex, PdfPage page, PdfDictionary appearance, double[] rect)
        {
            appearance.Elements["/Type"] = new PdfName("/XObject");
            appearance.Elements["/Subtype"] = new PdfName("/Form");
            var box = PdfObjects.Rectangle(PdfObjects.Get(appearance, "/BBox"))
                ?? new[] { 0, 0, rect[2] - rect[0], rect[3] - rect[1] };
            var matrix = PdfObjects.Array(PdfObjects.Get(appearance, "/Matrix"));
            double[] m = { 1, 0, 0, 1, 0, 0 };
            if (matrix != null && matrix.Elements.Count >= 6)
            {
                for (int i = 0; i < 6; i++)
                    m[i] = PdfObjects.Number(matrix.Elements[i]) ?? m[i];
            }

            var xs = new List<double>();
            var ys = new List<double>();
            foreach (var (x, y) in new[] { (box[0], box[1]), (box[2], box[1]), (box[0], box[3]), (box[2], box[3]) })
            {
                xs.Add(m[0] * x + m[2] * y + m[4]);
                ys.Add(m[1] * x + m[3] * y + m[5]);
            }

            double width = xs.Max() - xs.Min();
            double height = ys.Max() - ys.Min();
            double sx = width > 0 ? (rect[2] - rect[0]) / width : 1;
            double sy = height > 0 ? (rect[3] - rect[1]) / height : 1;
            double tx = rect[0] - xs.Min() * sx;
            double ty = rect[1] - ys.Min() * sy;

            PdfObjects.MakeIndirect(document.Sharp, appearance);
            var resources = PdfObjects.Dictionary(PdfObjects.Get(page, "/Resources"));
            if (resources == null)
            {
                resources = new PdfDictionary(document.Sharp);
                page.Elements["/Resources"] = resources;
            }

            var xobjects = PdfObjects.Dictionary(PdfObjects.Get(resources, "/XObject"));
            if (xobjects == null)
            {
                xobjects = new PdfDictionary(document.Sharp);
                resources.Elements["/XObject"] = xobjects;
            }

            int number = 0;
            string name;
            do
            {
                name = "SfFlat" + number++;
            }
            while (xobjects.Elements.ContainsKey("/" + name));
            xobjects.Elements["/" + name] = PdfObjects.RefTo(appearance);

            if (!drawing.TryGetValue(pageIndex, out var operations))
            {
                operations = new StringBuilder();
                drawing[pageIndex] = operations;
            }

            operations.Append(string.Format(CultureInfo.InvariantCulture,
                "q {0:0.####} 0 0 {1:0.####} {2:0.####} {3:0.####} cm /{4} Do Q\n", sx, sy, tx, ty, name));
        }
    }

    /// <summary>
    /// Writes the normal appearance of a text, combo box or list box widget: background and border
    /// from the widget's /MK, then the lines in the field's font (/DA) — one line centred vertically
    /// (a combo box or a single-line text field), or lines from the top with the highlighted ones
    /// marked (a list box or a multi-line text field).
    /// </summary>
    internal static class PdfFieldAppearance
    {
        internal static void Write(PdfSharp.Pdf.PdfDocument document, PdfDictionary acroForm, PdfDictionary widget,
            IReadOnlyList<string> lines, ICollection<int> highlighted, bool singleLine)
        {
            var rect = PdfObjects.Rectangle(PdfObjects.Get(widget, "/Rect"));
            if (rect == null)
                return;
            double width = rect[2] - rect[0];
            double height = rect[3] - rect[1];

            string appearanceText = PdfObjects.Text(PdfObjects.Inherited(widget, "/DA"))
                ?? PdfObjects.Text(PdfObjects.Get(acroForm, "/DA"))
                ?? "/Helv 0 Tf 0 g";
            var (fontName, fontSize, colour) = ParseAppearance(appearanceText);
            var fontRef = FontResource(document, acroForm, ref fontName);
            double size = fontSize > 0 ? fontSize : Math.Max(4, Math.Min(12, (singleLine ? height - 4 : 14) * 0.8));
            int quadding = (int)(PdfObjects.Number(PdfObjects.Inherited(widget, "/Q")) ?? 0);

            var content = new StringBuilder();
            var characteristics = PdfObjects.Dictionary(PdfObjects.Get(widget, "/MK"));
            string? background = ColourOperator(PdfObjects.Array(characteristics == null ? null : PdfObjects.Get(characteristics, "/BG")), false);
            string? border = ColourOperator(PdfObjects.Array(characteristics == null ? null : PdfObjects.Get(characteristics, "/BC")), true);
            if (background != null)
                content.Append(background).Append($" 0 0 {N(width)} {N(height)} re f\n");
            if (border != null)
                content.Append(border).Append($" 1 w 0.5 0.5 {N(width - 1)} {N(height - 1)} re S\n");
            content.Append($"/Tx BMC q 1 1 {N(width - 2)} {N(height - 2)} re W n\n");

            if (singleLine)
            {
                string text = lines.Count > 0 ? lines[0] : string.Empty;
                double baseline = height / 2 - 0.2555 * size;
                AppendText(content, fontName, size, colour, text, Left(text, size, width, quadding), baseline);
            }
            else
            {
                double lineHeight = size * 1.15;
                double y = height - 2;
                for (int i = 0; i < lines.Count && y - lineHeight >= -lineHeight / 2; i++)
                {
                    if (highlighted.Contains(i))
                        content.Append($"0.6 0.75 0.85 rg 1 {N(y - lineHeight)} {N(width - 2)} {N(lineHeight)} re f\n");
                    AppendText(content, fontName, size, colour, lines[i], Left(lines[i], size, width, quadding), y - lineHeight + 0.25 * size);
                    y -= lineHeight;
                }
            }

            content.Append("Q EMC\n");

            var stream = new PdfDictionary(document);
            stream.Elements["/Type"] = new PdfName("/XObject");
            stream.Elements["/Subtype"] = new PdfName("/Form");
            stream.Elements["/BBox"] = PdfObjects.NumberArray(document, 0, 0, width, height);
            var fonts = new PdfDictionary(document);
            fonts.Elements["/" + fontName] = fontRef;
            var resources = new PdfDictionary(document);
            resources.Elements["/Font"] = fonts;
            stream.Elements["/Resources"] = resources;
            stream.CreateStream(Encoding.Latin1.GetBytes(content.ToString()));
            document.Internals.AddObject(stream);

            var appearances = new PdfDictionary(document);
            appearances.Elements["/N"] = stream.Reference;
            widget.Elements["/AP"] = appearances;
        }

        private static void AppendText(StringBuilder content, string fontName, double size, string colour, string text, double x, double y)
        {
            content.Append($"BT /{fontName} {N(size)} Tf {colour} {N(x)} {N(y)} Td (").Append(Escape(text)).Append(") Tj ET\n");
        }

        private static double Left(string text, double size, double width, int quadding)
        {
            // Helvetica's characters average about half an em; good enough to centre or right-align.
            double textWidth = text.Length * size * 0.5;
            return quadding switch
            {
                1 => Math.Max(2, (width - textWidth) / 2),
                2 => Math.Max(2, width - 2 - textWidth),
                _ => 2,
            };
        }

        private static (string Font, double Size, string Colour) ParseAppearance(string appearance)
        {
            var tokens = appearance.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries);
            string font = "Helv";
            double size = 0;
            string colour = "0 g";
            for (int i = 0; i < tokens.Length; i++)
            {
                if (tokens[i] == "Tf" && i >= 2)
                {
                    font = tokens[i - 2].TrimStart('/');
                    double.TryParse(tokens[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out size);
                }
                else if ((tokens[i] == "g" && i >= 1) || (tokens[i] == "rg" && i >= 3) || (tokens[i] == "k" && i >= 4))
                {
                    int count = tokens[i] == "g" ? 1 : tokens[i] == "rg" ? 3 : 4;
                    colour = string.Join(" ", tokens.Skip(i - count).Take(count + 1));
                }
            }

            return (font, size, colour);
        }

        private static PdfItem FontResource(PdfSharp.Pdf.PdfDocument document, PdfDictionary acroForm, ref string fontName)
        {
            var resources = PdfObjects.Dictionary(PdfObjects.Get(acroForm, "/DR"));
            var fonts = resources == null ? null : PdfObjects.Dictionary(PdfObjects.Get(resources, "/Font"));
            if (fonts != null && fonts.Elements.TryGetValue("/" + fontName, out var existing) && existing != null)
                return existing;

            // The form names no such font: use Helvetica, one of the standard fonts every reader has.
            var font = new PdfDictionary(document);
            font.Elements["/Type"] = new PdfName("/Font");
            font.Elements["/Subtype"] = new PdfName("/Type1");
            font.Elements["/BaseFont"] = new PdfName("/Helvetica");
            font.Elements["/Encoding"] = new PdfName("/WinAnsiEncoding");
            document.Internals.AddObject(font);
            fontName = "Helv";
            return PdfObjects.RefTo(font);
        }

        private static string? ColourOperator(PdfArray? colour, bool stroke)
        {
            if (colour == null || colour.Elements.Count == 0)
                return null;
            var values = colour.Elements.Select(e => PdfObjects.Number(e) ?? 0).ToArray();
            string op = values.Length switch
            {
                1 => stroke ? "G" : "g",
                3 => stroke ? "RG" : "rg",
                4 => stroke ? "K" : "k",
                _ => string.Empty,
            };
            return op.Length == 0 ? null : string.Join(" ", values.Select(N)) + " " + op;
        }

        private static string Escape(string text)
        {
            var escaped = new StringBuilder();
            foreach (char c in text)
            {
                char b = c > 255 ? '?' : c;
                if (b == '\\' || b == '(' || b == ')')
                    escaped.Append('\\');
                escaped.Append(b);
            }

            return escaped.ToString();
        }

        private static string N(double value) => value.ToString("0.###", CultureInfo.InvariantCulture);
    }
}

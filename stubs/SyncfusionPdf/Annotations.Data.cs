// Stands in for the PDF library's annotation, link and form field data that the viewer
// reads and writes (Syncfusion.Pdf.Interactive, Syncfusion.Pdf.Parsing): an annotation's kind,
// colours, opacity, border, ink strokes, line, vertices and text boxes; new annotations on a page;
// the links of a page; the values of form fields. Hands on to PDFsharp's object model; points are
// page points with the origin at the top-left of the page as displayed (y downwards).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Maui.Graphics;
using PdfSharp.Pdf;
using Syncfusion.Pdf.Parsing;
using PointF = Syncfusion.Drawing.PointF;
using RectangleF = Syncfusion.Drawing.RectangleF;

namespace Syncfusion.Pdf.Interactive
{
    /// <summary>The entries of an annotation's dictionary (PDF 32000-1, 12.5), read and written.</summary>
    public static class PdfAnnotationData
    {
        /// <summary>The kind of annotation (/Subtype): Ink, Line, Square, Circle, Polygon, FreeText, Highlight …</summary>
        public static string GetSubtype(this PdfAnnotation annotation) => PdfObjects.Text(PdfObjects.Get(annotation.Dictionary, "/Subtype")) ?? string.Empty;

        /// <summary>The stroke colour (/C), or null.</summary>
        public static Color? GetColor(this PdfAnnotation annotation) => ReadColour(annotation, "/C");

        public static void SetColor(this PdfAnnotation annotation, Color? color) => WriteColour(annotation, "/C", color);

        /// <summary>The fill colour (/IC), or null.</summary>
        public static Color? GetInteriorColor(this PdfAnnotation annotation) => ReadColour(annotation, "/IC");

        public static void SetInteriorColor(this PdfAnnotation annotation, Color? color) => WriteColour(annotation, "/IC", color);

        /// <summary>The opacity (/CA), 1 when not given.</summary>
        public static float GetOpacity(this PdfAnnotation annotation) => (float)(PdfObjects.Number(PdfObjects.Get(annotation.Dictionary, "/CA")) ?? 1);

        public static void SetOpacity(this PdfAnnotation annotation, float opacity) => Write(annotation, "/CA", new PdfReal(Math.Round(opacity, 4)));

        /// <summary>The border width (/BS /W, else the third entry of /Border), 1 when not given.</summary>
        public static float GetBorderWidth(this PdfAnnotation annotation)
        {
            var style = PdfObjects.Dictionary(PdfObjects.Get(annotation.Dictionary, "/BS"));
            var width = style == null ? null : PdfObjects.Number(PdfObjects.Get(style, "/W"));
            var border = PdfObjects.Array(PdfObjects.Get(annotation.Dictionary, "/Border"));
            if (width == null && border != null && border.Elements.Count >= 3)
                width = PdfObjects.Number(border.Elements[2]);
            return (float)(width ?? 1);
        }

        public static void SetBorderWidth(this PdfAnnotation annotation, float width)
        {
            var style = new PdfDictionary(annotation.Page.Document.Sharp);
            style.Elements["/W"] = new PdfReal(Math.Round(width, 4));
            style.Elements["/S"] = new PdfName("/S");
            Write(annotation, "/BS", style);
        }

        /// <summary>The name of a stamp's or a note's icon (/Name), such as Approved or Comment, or null.</summary>
        public static string? GetIconName(this PdfAnnotation annotation) => PdfObjects.Text(PdfObjects.Get(annotation.Dictionary, "/Name"));

        public static void SetIconName(this PdfAnnotation annotation, string name) => Write(annotation, "/Name", new PdfName("/" + name));

        /// <summary>The annotation's unique name (/NM), or null.</summary>
        public static string? GetName(this PdfAnnotation annotation) => PdfObjects.Text(PdfObjects.Get(annotation.Dictionary, "/NM"));

        public static void SetName(this PdfAnnotation annotation, string? name) => WriteText(annotation, "/NM", name);

        /// <summary>The subject (/Subj), or null.</summary>
        public static string? GetSubject(this PdfAnnotation annotation) => PdfObjects.Text(PdfObjects.Get(annotation.Dictionary, "/Subj"));

        public static void SetSubject(this PdfAnnotation annotation, string? subject) => WriteText(annotation, "/Subj", subject);

        /// <summary>When the annotation was last changed (/M), as written in the file, or null.</summary>
        public static string? GetModifiedDate(this PdfAnnotation annotation) => PdfObjects.Text(PdfObjects.Get(annotation.Dictionary, "/M"));

        public static void SetModifiedDate(this PdfAnnotation annotation, string? date) => WriteText(annotation, "/M", date);

        /// <summary>True when the annotation's hidden flag (/F bit 2) is set.</summary>
        public static bool IsHidden(this PdfAnnotation annotation) => (Flags(annotation) & 2) != 0;

        public static void SetHidden(this PdfAnnotation annotation, bool hidden) =>
            Write(annotation, "/F", new PdfInteger(hidden ? Flags(annotation) | 2 : Flags(annotation) & ~2));

        /// <summary>True when the annotation's locked flag (/F bit 8) is set.</summary>
        public static bool IsLocked(this PdfAnnotation annotation) => (Flags(annotation) & 128) != 0;

        public static void SetLocked(this PdfAnnotation annotation, bool locked) =>
            Write(annotation, "/F", new PdfInteger(locked ? Flags(annotation) | 128 : Flags(annotation) & ~128));

        /// <summary>The strokes of an ink annotation (/InkList), each as x,y pairs.</summary>
        public static List<List<float>> GetInkList(this PdfAnnotation annotation)
        {
            var strokes = new List<List<float>>();
            var list = PdfObjects.Array(PdfObjects.Get(annotation.Dictionary, "/InkList"));
            for (int i = 0; list != null && i < list.Elements.Count; i++)
            {
                var stroke = PdfObjects.Array(list.Elements[i]);
                if (stroke != null)
                    strokes.Add(ToDisplay(annotation, Numbers(stroke)));
            }

            return strokes;
        }

        public static void SetInkList(this PdfAnnotation annotation, List<List<float>> strokes)
        {
            var list = new PdfArray(annotation.Page.Document.Sharp);
            foreach (var stroke in strokes)
                list.Elements.Add(PdfObjects.NumberArray(annotation.Page.Document.Sharp, ToUser(annotation, stroke)));
            Write(annotation, "/InkList", list);
        }

        /// <summary>The two end points of a line annotation (/L) as x1,y1,x2,y2, or null.</summary>
        public static float[]? GetLinePoints(this PdfAnnotation annotation)
        {
            var line = PdfObjects.Array(PdfObjects.Get(annotation.Dictionary, "/L"));
            return line == null || line.Elements.Count < 4 ? null : ToDisplay(annotation, Numbers(line).Take(4).ToList()).ToArray();
        }

        public static void SetLinePoints(this PdfAnnotation annotation, float[] points) =>
            Write(annotation, "/L", PdfObjects.NumberArray(annotation.Page.Document.Sharp, ToUser(annotation, points)));

        /// <summary>The ending of a line's second point (/LE), such as OpenArrow, or None.</summary>
        public static string GetLineEnding(this PdfAnnotation annotation)
        {
            var endings = PdfObjects.Array(PdfObjects.Get(annotation.Dictionary, "/LE"));
            return endings != null && endings.Elements.Count > 1 ? PdfObjects.Text(endings.Elements[1]) ?? "None" : "None";
        }

        public static void SetLineEnding(this PdfAnnotation annotation, string ending)
        {
            var endings = new PdfArray(annotation.Page.Document.Sharp);
            endings.Elements.Add(new PdfName("/None"));
            endings.Elements.Add(new PdfName("/" + ending));
            Write(annotation, "/LE", endings);
        }

        /// <summary>The corners of a polygon or polyline annotation (/Vertices) as x,y pairs.</summary>
        public static List<float> GetVertices(this PdfAnnotation annotation)
        {
            var vertices = PdfObjects.Array(PdfObjects.Get(annotation.Dictionary, "/Vertices"));
            return vertices == null ? new List<float>() : ToDisplay(annotation, Numbers(vertices));
        }

        public static void SetVertices(this PdfAnnotation annotation, List<float> vertices) =>
            Write(annotation, "/Vertices", PdfObjects.NumberArray(annotation.Page.Document.Sharp, ToUser(annotation, vertices)));

        /// <summary>The text boxes a text markup annotation covers (/QuadPoints), one per quadrilateral.</summary>
        public static List<RectangleF> GetTextBounds(this PdfAnnotation annotation)
        {
            var bounds = new List<RectangleF>();
            var quads = PdfObjects.Array(PdfObjects.Get(annotation.Dictionary, "/QuadPoints"));
            var values = quads == null ? new List<float>() : ToDisplay(annotation, Numbers(quads));
            for (int i = 0; i + 7 < values.Count; i += 8)
            {
                var xs = new[] { values[i], values[i + 2], values[i + 4], values[i + 6] };
                var ys = new[] { values[i + 1], values[i + 3], values[i + 5], values[i + 7] };
                bounds.Add(new RectangleF(xs.Min(), ys.Min(), xs.Max() - xs.Min(), ys.Max() - ys.Min()));
            }

            return bounds;
        }

        public static void SetTextBounds(this PdfAnnotation annotation, List<RectangleF> bounds)
        {
            // Each box as its upper-left, upper-right, lower-left and lower-right corners.
            var values = new List<float>();
            foreach (var box in bounds)
                values.AddRange(new[] { box.X, box.Y, box.X + box.Width, box.Y, box.X, box.Y + box.Height, box.X + box.Width, box.Y + box.Height });
            Write(annotation, "/QuadPoints", PdfObjects.NumberArray(annotation.Page.Document.Sharp, ToUser(annotation, values)));
        }

        /// <summary>The font size of a free text annotation (from /DA), 0 when not given.</summary>
        public static float GetFontSize(this PdfAnnotation annotation)
        {
            var tokens = (PdfObjects.Text(PdfObjects.Get(annotation.Dictionary, "/DA")) ?? string.Empty).Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int index = Array.IndexOf(tokens, "Tf");
            return index >= 1 && float.TryParse(tokens[index - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out var size) ? size : 0;
        }

        /// <summary>Sets the font (Helvetica), size and text colour of a free text annotation (/DA).</summary>
        public static void SetFontAppearance(this PdfAnnotation annotation, float fontSize, Color? textColor)
        {
            var colour = textColor ?? Colors.Black;
            WriteText(annotation, "/DA", string.Format(CultureInfo.InvariantCulture, "/Helv {0:0.##} Tf {1:0.###} {2:0.###} {3:0.###} rg", fontSize, colour.Red, colour.Green, colour.Blue));
        }

        /// <summary>Adds a new annotation of the kind to the page, over the bounds, and returns it.</summary>
        public static PdfAnnotation AddAnnotation(this PdfLoadedPage page, string subtype, RectangleF bounds)
        {
            var document = page.Document;
            var dictionary = new PdfDictionary(document.Sharp);
            dictionary.Elements["/Type"] = new PdfName("/Annot");
            dictionary.Elements["/Subtype"] = new PdfName("/" + subtype);
            dictionary.Elements["/P"] = PdfObjects.RefTo(page.Page);
            dictionary.Elements["/F"] = new PdfInteger(4);
            document.Sharp.Internals.AddObject(dictionary);

            var annots = PdfObjects.Array(PdfObjects.Get(page.Page, "/Annots"));
            if (annots == null)
            {
                annots = new PdfArray(document.Sharp);
                page.Page.Elements["/Annots"] = annots;
            }

            annots.Elements.Add(dictionary.Reference!);
            page.Annotations.Rebind();
            var annotation = page.Annotations.First(a => ReferenceEquals(a.Dictionary, dictionary));
            annotation.Bounds = bounds;
            return annotation;
        }

        private static int Flags(PdfAnnotation annotation) => (int)(PdfObjects.Number(PdfObjects.Get(annotation.Dictionary, "/F")) ?? 0);

        private static List<float> Numbers(PdfArray array) => array.Elements.Select(e => (float)(PdfObjects.Number(e) ?? 0)).ToList();

        private static List<float> ToDisplay(PdfAnnotation annotation, List<float> userPairs)
        {
            var display = new List<float>(userPairs.Count);
            for (int i = 0; i + 1 < userPairs.Count; i += 2)
            {
                var (u, v) = annotation.Page.Geometry.ToDisplay(userPairs[i], userPairs[i + 1]);
                display.Add((float)u);
                display.Add((float)v);
            }

            return display;
        }

        private static double[] ToUser(PdfAnnotation annotation, IList<float> displayPairs)
        {
            var user = new List<double>(displayPairs.Count);
            for (int i = 0; i + 1 < displayPairs.Count; i += 2)
            {
                var (x, y) = annotation.Page.Geometry.ToUser(displayPairs[i], displayPairs[i + 1]);
                user.Add(x);
                user.Add(y);
            }

            return user.ToArray();
        }

        private static Color? ReadColour(PdfAnnotation annotation, string key)
        {
            var values = PdfObjects.Array(PdfObjects.Get(annotation.Dictionary, key))?.Elements.Select(e => (float)(PdfObjects.Number(e) ?? 0)).ToArray();
            return values?.Length switch
            {
                1 => new Color(values[0], values[0], values[0]),
                3 => new Color(values[0], values[1], values[2]),
                4 => new Color((1 - values[0]) * (1 - values[3]), (1 - values[1]) * (1 - values[3]), (1 - values[2]) * (1 - values[3])),
                _ => null,
            };
        }

        private static void WriteColour(PdfAnnotation annotation, string key, Color? color)
        {
            if (color == null)
            {
                annotation.Dictionary.Elements.Remove(key);
                annotation.Page.Document.MarkChanged();
                return;
            }

            Write(annotation, key, PdfObjects.NumberArray(annotation.Page.Document.Sharp, color.Red, color.Green, color.Blue));
        }

        private static void WriteText(PdfAnnotation annotation, string key, string? text)
        {
            if (text == null)
            {
                annotation.Dictionary.Elements.Remove(key);
                annotation.Page.Document.MarkChanged();
                return;
            }

            Write(annotation, key, new PdfString(text));
        }

        private static void Write(PdfAnnotation annotation, string key, PdfItem value)
        {
            annotation.Dictionary.Elements[key] = value;
            annotation.Page.Document.MarkChanged();
        }
    }
}

namespace Syncfusion.Pdf.Parsing
{
    /// <summary>A link on a page: where it is, and the web address or the place in the document it goes to.</summary>
    public sealed class PdfPageLink
    {
        internal PdfPageLink(RectangleF bounds, string? uri, int destinationPageIndex, PointF? destinationLocation)
        {
            Bounds = bounds;
            Uri = uri;
            DestinationPageIndex = destinationPageIndex;
            DestinationLocation = destinationLocation;
        }

        public RectangleF Bounds { get; }

        /// <summary>The web address, or null for a link into the document.</summary>
        public string? Uri { get; }

        /// <summary>The zero-based index of the page the link goes to, or -1.</summary>
        public int DestinationPageIndex { get; }

        public PointF? DestinationLocation { get; }
    }

    /// <summary>The links of a page, and the values and kinds of form fields.</summary>
    public static class PdfViewerData
    {
        /// <summary>The page's link annotations (PDF 32000-1, 12.5.6.5) with a URI or go-to action or a destination.</summary>
        public static List<PdfPageLink> GetLinks(this PdfLoadedPage page)
        {
            var links = new List<PdfPageLink>();
            foreach (var link in PdfObjects.Dictionaries(PdfObjects.Array(PdfObjects.Get(page.Page, "/Annots"))))
            {
                if (PdfObjects.Text(PdfObjects.Get(link, "/Subtype")) != "Link")
                    continue;
                var rect = PdfObjects.Rectangle(PdfObjects.Get(link, "/Rect"));
                if (rect == null)
                    continue;
                var (x, y, width, height) = page.Geometry.ToDisplay(rect);
                var bounds = new RectangleF((float)x, (float)y, (float)width, (float)height);

                var action = PdfObjects.Dictionary(PdfObjects.Get(link, "/A"));
                string? kind = action == null ? null : PdfObjects.Text(PdfObjects.Get(action, "/S"));
                if (kind == "URI")
                {
                    links.Add(new PdfPageLink(bounds, PdfObjects.Text(PdfObjects.Get(action!, "/URI")), -1, null));
                    continue;
                }

                var target = kind == "GoTo" ? PdfObjects.Get(action!, "/D") : PdfObjects.Get(link, "/Dest");
                string? name = PdfObjects.Text(target);
                var destination = name != null ? page.Document.NamedDestinationCollection.Find(name)?.Destination : Syncfusion.Pdf.Interactive.PdfDestination.Read(page.Document, target);
                if (destination != null)
                    links.Add(new PdfPageLink(bounds, null, destination.PageIndex, destination.Location));
            }

            return links;
        }

        /// <summary>A point on the page as displayed (top-left origin, y downwards) in the page's user space (y upwards).</summary>
        public static PointF ToUserPoint(this PdfLoadedPage page, float x, float y)
        {
            var (userX, userY) = page.Geometry.ToUser(x, y);
            return new PointF((float)userX, (float)userY);
        }

        /// <summary>The field's value (/V) as text: a text, a state name, or the selected options joined by commas.</summary>
        public static string? GetFieldValue(this PdfLoadedField field)
        {
            var value = PdfObjects.Inherited(field.FieldDictionary, "/V");
            if (value is PdfArray array)
                return string.Join(",", array.Elements.Select(PdfObjects.Text).Where(t => t != null));
            return PdfObjects.Text(value);
        }

        /// <summary>Sets the field's value from text as <see cref="GetFieldValue"/> gives it.</summary>
        public static void SetFieldValue(this PdfLoadedField field, string? value)
        {
            switch (field)
            {
                case PdfLoadedCheckBoxField checkBox:
                    checkBox.Checked = !string.IsNullOrEmpty(value) && value != "Off";
                    break;
                case PdfLoadedRadioButtonListField radio:
                    radio.SelectedIndex = radio.Items.Select(i => i.Value).ToList().IndexOf(value ?? string.Empty);
                    break;
                case PdfLoadedChoiceField choice:
                    var options = choice.Items.Select(i => i.Value).ToList();
                    choice.WriteSelection((value ?? string.Empty).Split(',').Select(v => options.IndexOf(v)).Where(i => i >= 0).ToArray());
                    break;
                default:
                    field.SetValue(value == null ? null : new PdfString(value));
                    break;
            }
        }

        /// <summary>True for a text field (/FT /Tx).</summary>
        public static bool IsTextField(this PdfLoadedField field) => PdfObjects.Text(PdfObjects.Inherited(field.FieldDictionary, "/FT")) == "Tx";

        /// <summary>True for a signature field (/FT /Sig).</summary>
        public static bool IsSignatureField(this PdfLoadedField field) => PdfObjects.Text(PdfObjects.Inherited(field.FieldDictionary, "/FT")) == "Sig";

        /// <summary>True for a push button (/FT /Btn with the push button flag).</summary>
        public static bool IsPushButton(this PdfLoadedField field) =>
            PdfObjects.Text(PdfObjects.Inherited(field.FieldDictionary, "/FT")) == "Btn" && (field.FieldFlags & (1 << 16)) != 0;

        /// <summary>The zero-based index of the page the field's first widget is on, or -1.</summary>
        public static int GetPageIndex(this PdfLoadedField field) =>
            field.Widgets.Count == 0 ? -1 : field.Document.PageIndexOfAnnotation(field.Widgets[0]);
    }
}

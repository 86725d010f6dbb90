using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class PdfDocumentManager
    {
        /// <summary>
        /// Every element written or read as XFDF lives in this namespace.
        /// </summary>
        private static readonly XNamespace Xfdf = "http://ns.adobe.com/xfdf/";

        /// <summary>The views of the document's pages.</summary>
        internal List<PdfPageView> Pages { get; } = new List<PdfPageView>();

        /// <summary>True while a document is loaded and its pages can be shown.</summary>
        internal bool IsDocumentReady { get; set; }

        /// <summary>
        /// Writes the annotations as XFDF (ISO 19444-1): one element per annotation, with its page,
        /// rectangle and points in the page's user space.
        /// </summary>
        internal static void ExportXFDF(PdfLoadedDocument document, Stream stream, AnnotationDataFormat dataFormat, CancellationToken cancellationToken, List<Annotation> annotations)
        {
            var annots = new XElement(Xfdf + "annots");
            foreach (var annotation in annotations)
            {
                cancellationToken.ThrowIfCancellationRequested();
                // Page numbers count from 1.
                var page = document.Pages[annotation.PageNumber - 1];
                string Point(float x, float y)
                {
                    // Viewer coordinates are turned into the page's user space before they are
                    // written.
                    var user = page.ToUserPoint(x, y);
                    return Number(user.X) + "," + Number(user.Y);
                }

                var bounds = annotation.Bounds;
                // The page attribute counts from 0, so page number 3 is written as page="2". The
                // rect is written as left, bottom, right, top.
                var element = new XElement(Xfdf + XfdfName(annotation),
                    new XAttribute("page", annotation.PageNumber - 1),
                    new XAttribute("rect", Point(bounds.Left, bounds.Bottom) + "," + Point(bounds.Right, bounds.Top)),
                    new XAttribute("opacity", Number(annotation.Opacity)),
                    new XAttribute("name", annotation.Name ?? PdfViewerUtils.GetGuidName(Guid.NewGuid())));
                if (annotation.Color != null)
                {
                    element.Add(new XAttribute("color", annotation.Color.ToHex()));
                }

                if (annotation.FillColor != null)
                {
                    element.Add(new XAttribute("interior-color", annotation.FillColor.ToHex()));
                }

                if (annotation.Author != null)
                {
                    element.Add(new XAttribute("title", annotation.Author));
                }

                if (annotation.Subject != null)
                {
                    element.Add(new XAttribute("subject", annotation.Subject));
                }

                switch (annotation)
                {
                    case InkAnnotation ink:
                        element.Add(new XAttribute("width", Number(ink.BorderWidth)),
                            new XElement(Xfdf + "inklist", ink.PointsCollection.Select(points =>
                                new XElement(Xfdf + "gesture", string.Join(";", Enumerable.Range(0, points.Count / 2).Select(i => Point(points[2 * i], points[(2 * i) + 1])))))));
                        break;
                    case LineAnnotation line:
                        // A line needs at least four point values, for its start and end.
                        element.Add(new XAttribute("width", Number(line.BorderWidth)),
                            new XAttribute("start", Point(line.Points[0], line.Points[1])),
                            new XAttribute("end", Point(line.Points[2], line.Points[3])),
                            new XAttribute("tail", line.LineEndingStyle == LineEndingStyle.Open ? "OpenArrow" : "None"));
                        break;
                    case PolygonAnnotation polygon:
                        element.Add(new XAttribute("width", Number(polygon.BorderWidth)),
                            new XElement(Xfdf + "vertices", string.Join(";", polygon.Points.Select(p => Point(p.X, p.Y)))));
                        break;
                    case PolylineAnnotation polyline:
                        element.Add(new XAttribute("width", Number(polyline.BorderWidth)),
                            new XElement(Xfdf + "vertices", string.Join(";", polyline.Points.Select(p => Point(p.X, p.Y)))));
                        break;
                    case ShapeAnnotation shape:
                        element.Add(new XAttribute("width", Number(shape.BorderWidth)));
                        break;
                    case FreeTextAnnotation freeText:
                        element.Add(new XAttribute("width", Number(freeText.BorderWidth)),
                            new XElement(Xfdf + "contents", freeText.Text ?? string.Empty),
                            new XElement(Xfdf + "defaultappearance", "/Helv " + Number((float)freeText.FontSize) + " Tf"));
                        break;
                    case TextMarkupAnnotation:
                        // Each rectangle gives its four corners in the order left-top, right-top,
                        // left-bottom, right-bottom. That is 8 numbers per rectangle, all joined
                        // by commas.
                        element.Add(new XAttribute("coords", string.Join(",", AnnotationGeometry.TextBounds(annotation).Select(r =>
                            Point(r.Left, r.Top) + "," + Point(r.Right, r.Top) + "," + Point(r.Left, r.Bottom) + "," + Point(r.Right, r.Bottom)))));
                        break;
                    case StickyNoteAnnotation note:
                        element.Add(new XAttribute("icon", note.Icon.ToString()), new XElement(Xfdf + "contents", note.Text ?? string.Empty));
                        break;
                    case StampAnnotation stamp when !stamp.IsCustomStamp:
                        element.Add(new XAttribute("icon", stamp.StampType.ToString()));
                        break;
                }

                annots.Add(element);
            }

            // xml:space="preserve" keeps the whitespace in text contents.
            var xfdf = new XDocument(new XElement(Xfdf + "xfdf", new XAttribute(XNamespace.Xml + "space", "preserve"), annots));
            // The UTF-8 is written without a byte order mark. The caller's stream is left open.
            using var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true, CloseOutput = false });
            xfdf.Save(writer);
        }

        /// <summary>Writes the values of the document's form fields as FDF or XFDF.</summary>
        internal static void ExportFormData(PdfLoadedDocument document, Stream stream, DataFormat dataFormat, CancellationToken cancellationToken)
        {
            var values = new List<(string Name, string Value)>();
            foreach (var field in document.Form?.Fields ?? Enumerable.Empty<PdfLoadedField>())
            {
                cancellationToken.ThrowIfCancellationRequested();
                // A null name or value is written as an empty string.
                values.Add((field.Name ?? string.Empty, field.GetFieldValue() ?? string.Empty));
            }

            if (dataFormat == DataFormat.Xfdf)
            {
                var xfdf = new XDocument(new XElement(Xfdf + "xfdf", new XAttribute(XNamespace.Xml + "space", "preserve"),
                    new XElement(Xfdf + "fields", values.Select(v => new XElement(Xfdf + "field", new XAttribute("name", v.Name), new XElement(Xfdf + "value", v.Value))))));
                using var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true, CloseOutput = false });
                xfdf.Save(writer);
                return;
            }

            var fdf = new StringBuilder("%FDF-1.2\n1 0 obj\n<< /FDF << /Fields [\n");
            foreach (var (name, value) in values)
            {
                // Backslashes are escaped first, so the ones added for parentheses are not
                // doubled. For example, a(b)\ becomes a\(b\)\\.
                fdf.Append("<< /T (").Append(Escape(name)).Append(") /V (").Append(Escape(value)).Append(") >>\n");
            }

            fdf.Append("] >> >>\nendobj\ntrailer\n<< /Root 1 0 R >>\n%%EOF\n");
            // Characters outside Latin-1 are not kept.
            var bytes = Encoding.Latin1.GetBytes(fdf.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Reads field values from FDF or XFDF into the document's fields of the same names. A value
        /// that cannot be set stops the import, unless the import is to go on past errors.
        /// </summary>
        internal static void ImportFormData(PdfLoadedDocument document, Stream stream, DataFormat dataFormat, bool continueImportOnError, CancellationToken cancellationToken)
        {
            var values = new List<(string Name, string Value)>();
            if (dataFormat == DataFormat.Xfdf)
            {
                // Fields are matched by local name, so any namespace, or none, is read. A field
                // with no value element reads as empty.
                foreach (var field in XDocument.Load(stream).Descendants().Where(e => e.Name.LocalName == "field"))
                {
                    var value = field.Elements().FirstOrDefault(e => e.Name.LocalName == "value");
                    values.Add(((string)field.Attribute("name") ?? string.Empty, value?.Value ?? string.Empty));
                }
            }
            else
            {
                string fdf = new StreamReader(stream, Encoding.Latin1).ReadToEnd();
                // /T takes a string in parentheses. /V takes either such a string, which may hold
                // escaped characters, or a name. A name loses its slash, so /Off reads as "Off".
                foreach (Match match in Regex.Matches(fdf, @"/T\s*\(((?:\\.|[^\\)])*)\)\s*/V\s*(?:\(((?:\\.|[^\\)])*)\)|/([^\s/>\]]+))"))
                {
                    values.Add((Unescape(match.Groups[1].Value), match.Groups[2].Success ? Unescape(match.Groups[2].Value) : match.Groups[3].Value));
                }
            }

            var fields = (document.Form?.Fields ?? Enumerable.Empty<PdfLoadedField>()).ToList();
            foreach (var (name, value) in values)
            {
                cancellationToken.ThrowIfCancellationRequested();
                try
                {
                    // The first field with the name gets the value. An unknown name throws from
                    // First, which stops the import unless the import goes on past errors. When a
                    // name comes twice, the later value wins.
                    fields.First(field => field.Name == name).SetFieldValue(value);
                }
                catch (Exception) when (continueImportOnError)
                {
                    // The field keeps its value and the import goes on with the next one.
                    continue;
                }
            }
        }

        private static string XfdfName(Annotation annotation) => annotation switch
        {
            InkAnnotation => "ink",
            LineAnnotation => "line",
            PolygonAnnotation => "polygon",
            PolylineAnnotation => "polyline",
            CircleAnnotation => "circle",
            SquareAnnotation => "square",
            FreeTextAnnotation => "freetext",
            HighlightAnnotation => "highlight",
            UnderlineAnnotation => "underline",
            StrikeOutAnnotation => "strikeout",
            SquigglyAnnotation => "squiggly",
            StampAnnotation => "stamp",
            StickyNoteAnnotation => "text",
            _ => "square",
        };

        /// <summary>
        /// The number is written with at most three decimals and a dot. For example, 1.23456 gives
        /// "1.235" and 2 gives "2".
        /// </summary>
        private static string Number(float value) => value.ToString("0.###", CultureInfo.InvariantCulture);

        private static string Escape(string text) => text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");

        /// <summary>
        /// Any escaped character loses its backslash. For example, \( gives ( and \\ gives \.
        /// </summary>
        private static string Unescape(string text) => Regex.Replace(text, @"\\(.)", "$1");
    }
}

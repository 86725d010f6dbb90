// Stands in for the Syncfusion PDF library's object reading (part of Syncfusion.Pdf.Parsing): small
// helpers over PDFsharp's object model, and the page geometry all coordinates are converted with.
using System;
using System.Collections.Generic;
using System.Globalization;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;

namespace Syncfusion.Pdf.Parsing
{
    /// <summary>Reading helpers over PDFsharp objects.</summary>
    internal static class PdfObjects
    {
        internal static PdfItem? Resolve(PdfItem? item) => item is PdfReference reference ? reference.Value : item;

        internal static PdfDictionary? Dictionary(PdfItem? item) => Resolve(item) as PdfDictionary;

        internal static PdfArray? Array(PdfItem? item) => Resolve(item) as PdfArray;

        internal static PdfItem? Get(PdfDictionary dictionary, string key) =>
            dictionary.Elements.TryGetValue(key, out var item) ? Resolve(item) : null;

        /// <summary>The value of an inheritable key: from the dictionary or the nearest /Parent that has it.</summary>
        internal static PdfItem? Inherited(PdfDictionary dictionary, string key)
        {
            var current = dictionary;
            for (int depth = 0; current != null && depth < 64; depth++)
            {
                var value = Get(current, key);
                if (value != null)
                    return value;
                current = Dictionary(Get(current, "/Parent"));
            }

            return null;
        }

        internal static double? Number(PdfItem? item)
        {
            switch (Resolve(item))
            {
                case PdfInteger i:
                    return i.Value;
                case PdfReal r:
                    return r.Value;
                case PdfLongInteger l:
                    return l.Value;
                case PdfIntegerObject io:
                    return io.Value;
                case PdfRealObject ro:
                    return ro.Value;
                case PdfItem other when double.TryParse(other.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out var parsed):
                    return parsed;
                default:
                    return null;
            }
        }

        /// <summary>A string or name value as text (a name without its slash).</summary>
        internal static string? Text(PdfItem? item) => Resolve(item) switch
        {
            PdfString s => s.Value,
            PdfStringObject so => so.Value,
            PdfName n => n.Value.TrimStart('/'),
            _ => null,
        };

        /// <summary>The item to store in another object to refer to this one.</summary>
        internal static PdfItem RefTo(PdfObject value) => (PdfItem?)value.Reference ?? value;

        internal static bool Refers(PdfItem? item, PdfObject target) => ReferenceEquals(Resolve(item), target);

        /// <summary>Removes every entry of the array that is or refers to <paramref name="target"/>.</summary>
        internal static bool RemoveFrom(PdfArray? array, PdfObject target)
        {
            if (array == null)
                return false;
            bool removed = false;
            for (int i = array.Elements.Count - 1; i >= 0; i--)
            {
                if (Refers(array.Elements[i], target))
                {
                    array.Elements.RemoveAt(i);
                    removed = true;
                }
            }

            return removed;
        }

        /// <summary>Makes the dictionary an indirect object of the document when it is not one yet.</summary>
        internal static void MakeIndirect(PdfSharp.Pdf.PdfDocument document, PdfObject value)
        {
            if (value.Reference == null)
                document.Internals.AddObject(value);
        }

        internal static PdfArray NumberArray(PdfSharp.Pdf.PdfDocument document, params double[] values)
        {
            var array = new PdfArray(document);
            foreach (var value in values)
                array.Elements.Add(new PdfReal(Math.Round(value, 4)));
            return array;
        }

        internal static double[]? Rectangle(PdfItem? item)
        {
            var array = Array(item);
            if (array == null || array.Elements.Count < 4)
                return null;
            var values = new double[4];
            for (int i = 0; i < 4; i++)
                values[i] = Number(array.Elements[i]) ?? 0;
            return new[]
            {
                Math.Min(values[0], values[2]), Math.Min(values[1], values[3]),
                Math.Max(values[0], values[2]), Math.Max(values[1], values[3]),
            };
        }

        internal static IEnumerable<PdfDictionary> Dictionaries(PdfArray? array)
        {
            if (array == null)
                yield break;
            for (int i = 0; i < array.Elements.Count; i++)
            {
                var dictionary = Dictionary(array.Elements[i]);
                if (dictionary != null)
                    yield return dictionary;
            }
        }
    }

    /// <summary>
    /// Where a page is shown: its crop box (or media box) and its clockwise rotation. Display
    /// coordinates are page points with the origin at the top-left of the page as shown, y downwards;
    /// user coordinates are the PDF's own (origin bottom-left, y upwards, unrotated).
    /// </summary>
    internal readonly struct PageGeometry
    {
        private readonly double left;
        private readonly double bottom;
        private readonly double right;
        private readonly double top;

        internal PageGeometry(PdfDictionary page)
        {
            var box = PdfObjects.Rectangle(PdfObjects.Inherited(page, "/CropBox"))
                ?? PdfObjects.Rectangle(PdfObjects.Inherited(page, "/MediaBox"))
                ?? new double[] { 0, 0, 612, 792 };
            left = box[0];
            bottom = box[1];
            right = box[2];
            top = box[3];
            int rotate = (int)(PdfObjects.Number(PdfObjects.Inherited(page, "/Rotate")) ?? 0);
            Rotation = ((rotate % 360) + 360) % 360 / 90 * 90;
        }

        /// <summary>Clockwise rotation: 0, 90, 180 or 270.</summary>
        internal int Rotation { get; }

        internal double Width => Rotation % 180 == 0 ? right - left : top - bottom;

        internal double Height => Rotation % 180 == 0 ? top - bottom : right - left;

        internal (double U, double V) ToDisplay(double x, double y) => Rotation switch
        {
            90 => (y - bottom, x - left),
            180 => (right - x, y - bottom),
            270 => (top - y, right - x),
            _ => (x - left, top - y),
        };

        internal (double X, double Y) ToUser(double u, double v) => Rotation switch
        {
            90 => (left + v, bottom + u),
            180 => (right - u, bottom + v),
            270 => (right - v, top - u),
            _ => (left + u, top - v),
        };

        /// <summary>A user-space rectangle [x1 y1 x2 y2] as a display rectangle (x, y, width, height).</summary>
        internal (double X, double Y, double Width, double Height) ToDisplay(double[] rect)
        {
            var a = ToDisplay(rect[0], rect[1]);
            var b = ToDisplay(rect[2], rect[3]);
            return (Math.Min(a.U, b.U), Math.Min(a.V, b.V), Math.Abs(a.U - b.U), Math.Abs(a.V - b.V));
        }

        /// <summary>A display rectangle as a user-space rectangle [x1 y1 x2 y2].</summary>
        internal double[] ToUser(double x, double y, double width, double height)
        {
            var a = ToUser(x, y);
            var b = ToUser(x + width, y + height);
            return new[] { Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y) };
        }
    }
}

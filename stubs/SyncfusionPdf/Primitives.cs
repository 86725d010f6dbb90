// Stands in for the Syncfusion PDF library's object primitives (Syncfusion.Pdf.Primitives): a view
// of a PDF dictionary of the loaded document, and names. Hands on to PDFsharp's objects, so changes
// reach the saved document.
using System;
using PdfSharp.Pdf.Advanced;
using SharpDictionary = PdfSharp.Pdf.PdfDictionary;
using SharpItem = PdfSharp.Pdf.PdfItem;
using SharpName = PdfSharp.Pdf.PdfName;

namespace Syncfusion.Pdf.Primitives
{
    /// <summary>Dictionary keys, written without the leading slash.</summary>
    public static class PdfDictionaryProperties
    {
        public const string FT = "FT";
        public const string Names = "Names";
        public const string Dests = "Dests";
    }

    /// <summary>A PDF name, such as <c>Names</c>.</summary>
    public sealed class PdfName : IEquatable<PdfName>
    {
        public PdfName(string value)
        {
            Value = (value ?? throw new ArgumentNullException(nameof(value))).TrimStart('/');
        }

        /// <summary>The name without its leading slash.</summary>
        public string Value { get; }

        public bool Equals(PdfName? other) => other != null && other.Value == Value;

        public override bool Equals(object? obj) => Equals(obj as PdfName);

        public override int GetHashCode() => Value.GetHashCode(StringComparison.Ordinal);

        public override string ToString() => "/" + Value;
    }

    /// <summary>
    /// A dictionary of the loaded document. Keys are given without the leading slash. Changes act
    /// on the document at once.
    /// </summary>
    public class PdfDictionary
    {
        internal PdfDictionary(SharpDictionary inner)
        {
            Inner = inner;
            Items = new PdfDictionaryItems(inner);
        }

        /// <summary>The entries, by name. A dictionary value comes as a <see cref="PdfDictionary"/>.</summary>
        public PdfDictionaryItems Items { get; }

        internal SharpDictionary Inner { get; }

        public bool ContainsKey(string key) => Inner.Elements.ContainsKey(Key(key));

        public void Remove(string key) => Inner.Elements.Remove(Key(key));

        /// <summary>Removes every entry.</summary>
        public void Clear() => Inner.Elements.Clear();

        internal static string Key(string key) => "/" + key.TrimStart('/');

        internal static object? Wrap(SharpItem? item)
        {
            if (item is PdfReference reference)
                item = reference.Value;
            return item switch
            {
                null => null,
                SharpDictionary dictionary => new PdfDictionary(dictionary),
                SharpName name => new PdfName(name.Value),
                _ => item,
            };
        }
    }

    /// <summary>The entries of a <see cref="PdfDictionary"/>; a missing key gives null.</summary>
    public sealed class PdfDictionaryItems
    {
        private readonly SharpDictionary inner;

        internal PdfDictionaryItems(SharpDictionary inner)
        {
            this.inner = inner;
        }

        public object? this[PdfName key] =>
            inner.Elements.TryGetValue(PdfDictionary.Key(key.Value), out var item) ? PdfDictionary.Wrap(item) : null;
    }
}

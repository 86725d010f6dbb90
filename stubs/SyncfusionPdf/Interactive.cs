// Stands in for the Syncfusion PDF library's interactive features (Syncfusion.Pdf.Interactive):
// bookmarks (the outline), destinations, named destinations and page annotations. Hands on to
// PDFsharp's object model; the outline and the /Dests name tree are written when the document is saved.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Graphics;
using PdfSharp.Pdf;
using Syncfusion.Pdf.Parsing;
using PointF = Syncfusion.Drawing.PointF;
using RectangleF = Syncfusion.Drawing.RectangleF;

namespace Syncfusion.Pdf.Interactive
{
    /// <summary>How a bookmark's title is shown (the outline item's /F flags).</summary>
    [Flags]
    public enum PdfTextStyle
    {
        Regular = 0,
        Italic = 1,
        Bold = 2,
    }

    /// <summary>A place on a page: the page and a point on it (page points, top-left origin, y downwards).</summary>
    public class PdfDestination
    {
        public PdfDestination(PdfLoadedPage page, PointF location)
        {
            Page = page ?? throw new ArgumentNullException(nameof(page));
            Location = location;
        }

        private PdfDestination(PdfLoadedPage page, PointF location, PdfArray original)
            : this(page, location)
        {
            Original = original;
        }

        public PdfLoadedPage Page { get; }

        /// <summary>The zero-based index of the page.</summary>
        public int PageIndex => Page.Index;

        /// <summary>
        /// Location is read-only in this stub, unlike Syncfusion's PdfDestination, where Location
        /// can also be set; this stub also has no Zoom or Mode, so a new destination is written as
        /// /XYZ with a null zoom.
        /// </summary>
        public PointF Location { get; }

        /// <summary>The destination array this was read from (its view kind and zoom are kept).</summary>
        private PdfArray? Original { get; }

        /// <summary>Reads [page /XYZ left top zoom] and the other explicit destination kinds.</summary>
        internal static PdfDestination? Read(PdfLoadedDocument document, PdfItem? item)
        {
            var resolved = PdfObjects.Resolve(item);
            if (resolved is PdfDictionary withD)
                resolved = PdfObjects.Resolve(PdfObjects.Get(withD, "/D"));
            if (resolved is not PdfArray array || array.Elements.Count < 1)
                return null;

            var target = PdfObjects.Resolve(array.Elements[0]);
            int index = target is PdfDictionary pageDictionary ? document.PageIndexOf(pageDictionary) : -1;
            if (index < 0 || index >= document.Pages.Count)
                return null;

            var page = document.Pages[index];
            string kind = array.Elements.Count > 1 ? PdfObjects.Text(array.Elements[1]) ?? "XYZ" : "XYZ";
            double? At(int i) => i < array.Elements.Count ? PdfObjects.Number(array.Elements[i]) : null;
            double? left = null, top = null;
            switch (kind)
            {
                case "XYZ":
                    left = At(2);
                    top = At(3);
                    break;
                case "FitH":
                case "FitBH":
                    top = At(2);
                    break;
                case "FitV":
                case "FitBV":
                    left = At(2);
                    break;
                case "FitR":
                    left = At(2);
                    top = At(5);
                    break;
            }

            // A missing coordinate means the page's own edge (top-left as displayed).
            var origin = page.Geometry.ToUser(0, 0);
            var (u, v) = page.Geometry.ToDisplay(left ?? origin.X, top ?? origin.Y);
            return new PdfDestination(page, new PointF((float)u, (float)v), array);
        }

        /// <summary>The destination array for the page as it is in the document now.</summary>
        internal PdfArray ToArray()
        {
            var document = Page.Document.Sharp;
            var array = new PdfArray(document);
            array.Elements.Add(PdfObjects.RefTo(Page.Page));
            if (Original != null && Original.Elements.Count > 1)
            {
                // Names and numbers are copied; anything that is an object of the document the
                // array was read from (it may have been saved and replaced since) becomes null.
                for (int i = 1; i < Original.Elements.Count; i++)
                    array.Elements.Add(PdfObjects.Resolve(Original.Elements[i]) is PdfObject ? PdfNull.Value : Original.Elements[i]);
                return array;
            }

            var (x, y) = Page.Geometry.ToUser(Location.X, Location.Y);
            array.Elements.Add(new PdfName("/XYZ"));
            array.Elements.Add(new PdfReal(Math.Round(x, 3)));
            array.Elements.Add(new PdfReal(Math.Round(y, 3)));
            array.Elements.Add(PdfNull.Value);
            return array;
        }
    }

    /// <summary>A destination with a name, kept in the document's /Dests name tree.</summary>
    public class PdfNamedDestination
    {
        /// <summary>A name for the top-left corner of the page.</summary>
        public PdfNamedDestination(string title, PdfLoadedPage page)
            : this(title, new PdfDestination(page, new PointF(0, 0)))
        {
        }

        internal PdfNamedDestination(string title, PdfDestination destination)
        {
            Title = title ?? throw new ArgumentNullException(nameof(title));
            Destination = destination;
        }

        public string Title { get; }

        public PdfDestination Destination { get; }
    }

    /// <summary>The named destinations of a document, by index.</summary>
    public class PdfNamedDestinationCollection : IEnumerable<PdfNamedDestination>
    {
        private readonly PdfLoadedDocument document;
        private readonly List<PdfNamedDestination> items = new List<PdfNamedDestination>();
        private bool changed;

        private PdfNamedDestinationCollection(PdfLoadedDocument document)
        {
            this.document = document;
        }

        public int Count => items.Count;

        public PdfNamedDestination this[int index] => items[index];

        /// <summary>Adds the destination (replacing one of the same name) and returns it.</summary>
        public PdfNamedDestination Add(PdfNamedDestination destination)
        {
            if (destination == null)
                throw new ArgumentNullException(nameof(destination));
            items.RemoveAll(d => d.Title == destination.Title);
            items.Add(destination);
            changed = true;
            document.MarkChanged();
            return destination;
        }

        public IEnumerator<PdfNamedDestination> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal PdfNamedDestination? Find(string name) => items.FirstOrDefault(d => d.Title == name);

        /// <summary>Reads the /Names /Dests name tree and the older catalog /Dests dictionary.</summary>
        internal static PdfNamedDestinationCollection Read(PdfLoadedDocument document)
        {
            var collection = new PdfNamedDestinationCollection(document);
            var catalog = document.Sharp.Internals.Catalog;
            var names = PdfObjects.Dictionary(PdfObjects.Get(catalog, "/Names"));
            var tree = names == null ? null : PdfObjects.Dictionary(PdfObjects.Get(names, "/Dests"));
            if (tree != null)
                collection.ReadTree(tree, 0);

            var old = PdfObjects.Dictionary(PdfObjects.Get(catalog, "/Dests"));
            if (old != null)
            {
                foreach (var key in old.Elements.Keys)
                    collection.AddRead(key.TrimStart('/'), PdfObjects.Get(old, key));
            }

            return collection;
        }

        /// <summary>Writes the collection as the /Dests name tree when it was added to.</summary>
        internal void WriteIfChanged()
        {
            if (!changed)
                return;
            var sharp = document.Sharp;
            var catalog = sharp.Internals.Catalog;
            var names = PdfObjects.Dictionary(PdfObjects.Get(catalog, "/Names"));
            if (names == null)
            {
                names = new PdfDictionary(sharp);
                catalog.Elements["/Names"] = names;
            }

            var list = new PdfArray(sharp);
            foreach (var destination in items.OrderBy(d => d.Title, StringComparer.Ordinal))
            {
                list.Elements.Add(new PdfString(destination.Title));
                list.Elements.Add(destination.Destination.ToArray());
            }

            var tree = new PdfDictionary(sharp);
            tree.Elements["/Names"] = list;
            sharp.Internals.AddObject(tree);
            names.Elements["/Dests"] = tree.Reference;
            changed = false;
        }

        private void ReadTree(PdfDictionary node, int depth)
        {
            if (depth > 32)
                return;
            var pairs = PdfObjects.Array(PdfObjects.Get(node, "/Names"));
            if (pairs != null)
            {
                for (int i = 0; i + 1 < pairs.Elements.Count; i += 2)
                {
                    string? name = PdfObjects.Text(pairs.Elements[i]);
                    if (name != null)
                        AddRead(name, pairs.Elements[i + 1]);
                }
            }

            foreach (var kid in PdfObjects.Dictionaries(PdfObjects.Array(PdfObjects.Get(node, "/Kids"))))
                ReadTree(kid, depth + 1);
        }

        private void AddRead(string name, PdfItem? value)
        {
            var destination = PdfDestination.Read(document, value);
            if (destination != null && Find(name) == null)
                items.Add(new PdfNamedDestination(name, destination));
        }
    }

    /// <summary>A list of bookmarks: the document's outline, or the children of a bookmark.</summary>
    public class PdfBookmarkBase : IEnumerable<PdfBookmark>
    {
        private readonly List<PdfBookmark> children = new List<PdfBookmark>();
        private bool changed;

        internal PdfBookmarkBase(PdfLoadedDocument document)
        {
            Document = document;
        }

        public int Count => children.Count;

        public PdfBookmark this[int index] => children[index];

        internal PdfLoadedDocument Document { get; }

        /// <summary>Adds a bookmark with the title at the end of the list and returns it.</summary>
        public PdfBookmark Add(string title)
        {
            var bookmark = new PdfBookmark(Document, title ?? string.Empty, null);
            children.Add(bookmark);
            MarkChanged();
            return bookmark;
        }

        /// <summary>Removes the bookmark (with its children) from the list.</summary>
        public void Remove(PdfBookmark bookmark)
        {
            if (children.Remove(bookmark))
                MarkChanged();
        }

        public IEnumerator<PdfBookmark> GetEnumerator() => children.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal void MarkChanged()
        {
            Root.changed = true;
            Document.MarkChanged();
        }

        private PdfBookmarkBase Root => Document.Bookmarks;

        internal static PdfBookmarkBase Read(PdfLoadedDocument document)
        {
            var root = new PdfBookmarkBase(document);
            var outlines = PdfObjects.Dictionary(PdfObjects.Get(document.Sharp.Internals.Catalog, "/Outlines"));
            if (outlines != null)
                root.ReadChildren(outlines, new HashSet<PdfDictionary>(ReferenceEqualityComparer.Instance));
            return root;
        }

        /// <summary>Writes the outline from the bookmarks when any list was changed.</summary>
        internal void WriteIfChanged()
        {
            if (!changed)
                return;
            var sharp = Document.Sharp;
            var catalog = sharp.Internals.Catalog;
            if (children.Count == 0)
            {
                catalog.Elements.Remove("/Outlines");
            }
            else
            {
                var root = new PdfDictionary(sharp);
                sharp.Internals.AddObject(root);
                root.Elements["/Type"] = new PdfName("/Outlines");
                int visible = WriteChildren(root);
                root.Elements["/Count"] = new PdfInteger(visible);
                catalog.Elements["/Outlines"] = root.Reference;
            }

            changed = false;
        }

        /// <summary>Binds every bookmark to its outline item in the document as saved and read again.</summary>
        internal void Rebind()
        {
            var outlines = PdfObjects.Dictionary(PdfObjects.Get(Document.Sharp.Internals.Catalog, "/Outlines"));
            var items = new List<PdfDictionary>();
            if (outlines != null)
                Walk(outlines, items, new HashSet<PdfDictionary>(ReferenceEqualityComparer.Instance));
            var bookmarks = new List<PdfBookmark>();
            Flatten(bookmarks);
            for (int i = 0; i < bookmarks.Count; i++)
                bookmarks[i].Source = i < items.Count && items.Count == bookmarks.Count ? items[i] : null;
        }

        /// <summary>Writes the children under <paramref name="parent"/>; returns how many are visible.</summary>
        internal int WriteChildren(PdfDictionary parent)
        {
            var written = children.Select(child => child.Write(parent)).ToList();
            int visible = 0;
            for (int i = 0; i < written.Count; i++)
            {
                if (i > 0)
                    written[i].Item.Elements["/Prev"] = written[i - 1].Item.Reference;
                if (i < written.Count - 1)
                    written[i].Item.Elements["/Next"] = written[i + 1].Item.Reference;
                visible += 1 + (children[i].IsOpen ? written[i].Visible : 0);
            }

            if (written.Count > 0)
            {
                parent.Elements["/First"] = written[0].Item.Reference;
                parent.Elements["/Last"] = written[^1].Item.Reference;
            }

            return visible;
        }

        internal void ReadChildren(PdfDictionary parent, HashSet<PdfDictionary> visited)
        {
            var item = PdfObjects.Dictionary(PdfObjects.Get(parent, "/First"));
            while (item != null && visited.Add(item))
            {
                var bookmark = new PdfBookmark(Document, PdfObjects.Text(PdfObjects.Get(item, "/Title")) ?? string.Empty, item);
                children.Add(bookmark);
                bookmark.ReadChildren(item, visited);
                item = PdfObjects.Dictionary(PdfObjects.Get(item, "/Next"));
            }
        }

        private void Flatten(List<PdfBookmark> into)
        {
            foreach (var child in children)
            {
                into.Add(child);
                child.Flatten(into);
            }
        }

        private static void Walk(PdfDictionary parent, List<PdfDictionary> into, HashSet<PdfDictionary> visited)
        {
            var item = PdfObjects.Dictionary(PdfObjects.Get(parent, "/First"));
            while (item != null && visited.Add(item))
            {
                into.Add(item);
                Walk(item, into, visited);
                item = PdfObjects.Dictionary(PdfObjects.Get(item, "/Next"));
            }
        }
    }

    /// <summary>
    /// A bookmark (outline item): its title, where it leads (a destination or a named destination;
    /// the one set last is written), colour, style and child bookmarks.
    /// </summary>
    public class PdfBookmark : PdfBookmarkBase
    {
        private static readonly HashSet<string> WrittenKeys = new HashSet<string>(StringComparer.Ordinal)
        {
            "/Title", "/Parent", "/Prev", "/Next", "/First", "/Last", "/Count", "/Dest", "/C", "/F",
        };

        private string title;
        private PdfDestination? destination;
        private PdfNamedDestination? namedDestination;
        private bool namedSetLast;
        private Color? color;
        private PdfTextStyle textStyle;

        internal PdfBookmark(PdfLoadedDocument document, string title, PdfDictionary? source)
            : base(document)
        {
            this.title = title;
            Source = source;
            if (source == null)
                return;

            var target = PdfObjects.Get(source, "/Dest");
            var action = PdfObjects.Dictionary(PdfObjects.Get(source, "/A"));
            if (target == null && action != null && PdfObjects.Text(PdfObjects.Get(action, "/S")) == "GoTo")
                target = PdfObjects.Get(action, "/D");
            if (target is PdfString || target is PdfName)
            {
                string name = PdfObjects.Text(target)!;
                namedDestination = document.NamedDestinationCollection.Find(name);
                namedSetLast = namedDestination != null;
            }
            else if (target != null)
            {
                destination = PdfDestination.Read(document, target);
            }

            var components = PdfObjects.Array(PdfObjects.Get(source, "/C"));
            if (components != null && components.Elements.Count >= 3)
            {
                color = new Color(
                    (float)(PdfObjects.Number(components.Elements[0]) ?? 0),
                    (float)(PdfObjects.Number(components.Elements[1]) ?? 0),
                    (float)(PdfObjects.Number(components.Elements[2]) ?? 0));
            }

            textStyle = (PdfTextStyle)((int)(PdfObjects.Number(PdfObjects.Get(source, "/F")) ?? 0) & 3);
            IsOpen = (PdfObjects.Number(PdfObjects.Get(source, "/Count")) ?? 0) > 0;
        }

        public string Title
        {
            get => title;
            set
            {
                title = value ?? string.Empty;
                MarkChanged();
            }
        }

        public PdfDestination? Destination
        {
            get => destination;
            set
            {
                destination = value;
                namedSetLast = false;
                MarkChanged();
            }
        }

        public PdfNamedDestination? NamedDestination
        {
            get => namedDestination;
            set
            {
                namedDestination = value;
                namedSetLast = value != null;
                MarkChanged();
            }
        }

        /// <summary>The title's colour; null shows it in the reader's default (black).</summary>
        public Color? Color
        {
            get => color;
            set
            {
                color = value;
                MarkChanged();
            }
        }

        public PdfTextStyle TextStyle
        {
            get => textStyle;
            set
            {
                textStyle = value;
                MarkChanged();
            }
        }

        /// <summary>The outline item this bookmark was read from (its other entries, such as actions, are kept).</summary>
        internal PdfDictionary? Source { get; set; }

        /// <summary>
        /// IsOpen is internal and read-only in this stub, taken from a positive /Count when the
        /// item is read and false for added bookmarks. This differs from Syncfusion's PdfBookmark,
        /// whose IsExpanded property can be read and set.
        /// </summary>
        internal bool IsOpen { get; }

        internal (PdfDictionary Item, int Visible) Write(PdfDictionary parent)
        {
            var sharp = Document.Sharp;
            var item = new PdfDictionary(sharp);
            sharp.Internals.AddObject(item);
            bool hasTarget = (namedSetLast && namedDestination != null) || destination != null;
            if (Source != null)
            {
                foreach (var key in Source.Elements.Keys)
                {
                    bool goTo = key == "/A" && PdfObjects.Text(PdfObjects.Get(PdfObjects.Dictionary(Source.Elements[key]) ?? new PdfDictionary(), "/S")) == "GoTo";
                    if (!WrittenKeys.Contains(key) && !(goTo && hasTarget))
                        item.Elements[key] = Source.Elements[key];
                }
            }

            item.Elements["/Title"] = new PdfString(Title);
            item.Elements["/Parent"] = PdfObjects.RefTo(parent);
            if (namedSetLast && namedDestination != null)
                item.Elements["/Dest"] = new PdfString(namedDestination.Title);
            else if (destination != null)
                item.Elements["/Dest"] = destination.ToArray();
            if (color != null)
                item.Elements["/C"] = PdfObjects.NumberArray(sharp, color.Red, color.Green, color.Blue);
            if (textStyle != PdfTextStyle.Regular)
                item.Elements["/F"] = new PdfInteger((int)textStyle);

            int visible = WriteChildren(item);
            if (Count > 0)
                item.Elements["/Count"] = new PdfInteger(IsOpen ? visible : -visible);
            return (item, visible);
        }
    }

    /// <summary>
    /// An annotation of a loaded page. <see cref="Bounds"/> is in page points with the origin at the
    /// top-left of the page as displayed (y downwards). Changes act on the document at once.
    /// </summary>
    public class PdfAnnotation
    {
        internal PdfAnnotation(PdfLoadedPage page, PdfDictionary dictionary)
        {
            Page = page;
            Dictionary = dictionary;
        }

        /// <summary>The annotation rectangle (/Rect).</summary>
        public RectangleF Bounds
        {
            get
            {
                var rect = PdfObjects.Rectangle(PdfObjects.Get(Dictionary, "/Rect")) ?? new double[4];
                var (x, y, width, height) = Page.Geometry.ToDisplay(rect);
                return new RectangleF((float)x, (float)y, (float)width, (float)height);
            }

            set
            {
                var rect = Page.Geometry.ToUser(value.X, value.Y, value.Width, value.Height);
                Dictionary.Elements["/Rect"] = PdfObjects.NumberArray(Page.Document.Sharp, rect);
                Page.Document.MarkChanged();
            }
        }

        /// <summary>The annotation's text (/Contents).</summary>
        public string? Text
        {
            get => PdfObjects.Text(PdfObjects.Get(Dictionary, "/Contents"));
            set => SetString("/Contents", value);
        }

        /// <summary>Who made the annotation (/T).</summary>
        public string? Author
        {
            get => PdfObjects.Text(PdfObjects.Get(Dictionary, "/T"));
            set => SetString("/T", value);
        }

        internal PdfLoadedPage Page { get; }

        internal PdfDictionary Dictionary { get; set; }

        /// <summary>
        /// Only /Stamp gets a derived class in this stub; every other subtype becomes a plain
        /// PdfAnnotation. Syncfusion instead returns typed loaded annotations, such as text markup
        /// or pop-up annotations.
        /// </summary>
        internal static PdfAnnotation Create(PdfLoadedPage page, PdfDictionary dictionary) =>
            PdfObjects.Text(PdfObjects.Get(dictionary, "/Subtype")) == "Stamp"
                ? new PdfLoadedRubberStampAnnotation(page, dictionary)
                : new PdfAnnotation(page, dictionary);

        private void SetString(string key, string? value)
        {
            if (value == null)
                Dictionary.Elements.Remove(key);
            else
                Dictionary.Elements[key] = new PdfString(value);
            Page.Document.MarkChanged();
        }
    }

    /// <summary>A rubber stamp annotation of a loaded page.</summary>
    public class PdfLoadedRubberStampAnnotation : PdfAnnotation
    {
        /// <summary>
        /// PdfLoadedRubberStampAnnotation adds nothing to PdfAnnotation in this stub. In
        /// Syncfusion, a loaded rubber stamp also has members of its own, such as its Icon.
        /// </summary>
        internal PdfLoadedRubberStampAnnotation(PdfLoadedPage page, PdfDictionary dictionary)
            : base(page, dictionary)
        {
        }
    }

    /// <summary>The annotations of a loaded page (form field widgets excepted), in page order.</summary>
    public class PdfLoadedAnnotationCollection : IEnumerable<PdfAnnotation>
    {
        private readonly PdfLoadedDocument document;
        private readonly PdfLoadedPage page;
        private List<PdfAnnotation> annotations;

        internal PdfLoadedAnnotationCollection(PdfLoadedDocument document, PdfLoadedPage page)
        {
            this.document = document;
            this.page = page;
            annotations = ReadAll().Select(d => PdfAnnotation.Create(page, d)).ToList();
        }

        public int Count => annotations.Count;

        public PdfAnnotation this[int index] => annotations[index];

        /// <summary>Removes the annotation (and its pop-up) from the page.</summary>
        public void Remove(PdfAnnotation annotation)
        {
            if (annotation == null || !annotations.Remove(annotation))
                return;
            var annots = PdfObjects.Array(PdfObjects.Get(page.Page, "/Annots"));
            PdfObjects.RemoveFrom(annots, annotation.Dictionary);
            var popup = PdfObjects.Dictionary(PdfObjects.Get(annotation.Dictionary, "/Popup"));
            if (popup != null)
            {
                PdfObjects.RemoveFrom(annots, popup);
                annotations.RemoveAll(a => ReferenceEquals(a.Dictionary, popup));
            }

            document.MarkChanged();
        }

        public IEnumerator<PdfAnnotation> GetEnumerator() => annotations.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal void Rebind()
        {
            var fresh = ReadAll();
            if (fresh.Count == annotations.Count)
            {
                for (int i = 0; i < fresh.Count; i++)
                    annotations[i].Dictionary = fresh[i];
            }
            else
            {
                // Annotations still on the page keep their objects, so those who hold them still find them.
                annotations = fresh.Select(d => annotations.FirstOrDefault(a => ReferenceEquals(a.Dictionary, d)) ?? PdfAnnotation.Create(page, d)).ToList();
            }
        }

        private List<PdfDictionary> ReadAll() =>
            PdfObjects.Dictionaries(PdfObjects.Array(PdfObjects.Get(page.Page, "/Annots")))
                .Where(d => PdfObjects.Text(PdfObjects.Get(d, "/Subtype")) != "Widget")
                .ToList();
    }

    /// <summary>A link on text to a web address; named by the viewer, not used by it.</summary>
    public class PdfTextWebLink
    {
    }
}

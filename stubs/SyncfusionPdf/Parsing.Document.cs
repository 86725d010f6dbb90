// Stands in for the Syncfusion PDF library's loaded document (Syncfusion.Pdf.Parsing): open with a
// password, pages, form, bookmarks, named destinations, catalog, save. Hands on to PDFsharp (the
// document model and writing) and PdfPig (text, see Exporting.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Syncfusion.Pdf.Annotations;
using Syncfusion.Pdf.Exporting;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Security;
using SharpDocument = PdfSharp.Pdf.PdfDocument;
using SharpPage = PdfSharp.Pdf.PdfPage;
using PdfDictionary = Syncfusion.Pdf.Primitives.PdfDictionary;

namespace Syncfusion.Pdf.Parsing
{
    /// <summary>Formats for exchanging form field data.</summary>
    public enum DataFormat
    {
        Fdf,
        Xfdf,
    }

    /// <summary>
    /// A PDF document read from a stream or bytes. Opening a protected document needs its user or
    /// owner password; without the right one the constructor throws <see cref="PdfException"/> with
    /// the message "Password is required or incorrect.". Changes made through the document's objects
    /// (form values, flatten flags, bookmarks, named destinations, annotations, catalog entries) are
    /// written by <see cref="Save"/>; the document stays usable after saving, bound to what was saved.
    /// </summary>
    public class PdfLoadedDocument : IDisposable
    {
        private readonly PdfPageContext pageContext;
        private readonly PdfLoadedPageCollection pages;
        private PdfDocumentSecurity security;
        private PdfDocumentText text;
        private PdfLoadedForm? form;
        private bool formRead;
        private PdfBookmarkBase? bookmarks;
        private PdfNamedDestinationCollection? namedDestinations;
        private Dictionary<PdfSharp.Pdf.PdfDictionary, int>? annotationPages;
        private bool disposed;

        public PdfLoadedDocument(Stream file, string password)
            : this(ReadAll(file), password)
        {
        }

        public PdfLoadedDocument(byte[] file, string password)
        {
            var bytes = (byte[])(file ?? throw new ArgumentNullException(nameof(file))).Clone();
            Password = password;
            Sharp = PdfDocumentSecurity.Open(bytes, password, out security);
            text = new PdfDocumentText(bytes, password);
            pages = new PdfLoadedPageCollection(this);
            pageContext = new PdfPageContext(this);
            PDFDocumentState = new PdfDocumentState(security, Sharp.SecurityHandler);
        }

        /// <summary>Raised after <see cref="Save"/> has written the document to a stream.</summary>
        public event EventHandler? SavedToStream;

        /// <summary>Whether the page list has been read; <see cref="PdfPageContext.Load"/> reads it.</summary>
        public PdfPageContext PageContext => pageContext;

        /// <summary>The pages, read on first use.</summary>
        public PdfLoadedPageCollection Pages
        {
            get
            {
                ThrowIfDisposed();
                pageContext.Load();
                return pages;
            }
        }

        /// <summary>The page collection with the state of the document it belongs to.</summary>
        public PdfLoadedPageCollection PageCollections => Pages;

        public int PageCount => Pages.Count;

        /// <summary>The interactive form, or null when the document has none.</summary>
        public PdfLoadedForm? Form
        {
            get
            {
                ThrowIfDisposed();
                if (!formRead)
                {
                    pageContext.Load();
                    form = PdfLoadedForm.Read(this);
                    formRead = true;
                }

                return form;
            }
        }

        /// <summary>Colours for drawing form fields; kept for whoever draws the pages.</summary>
        public PdfFormFieldColorPallete FormFieldColorPallete { get; } = new PdfFormFieldColorPallete();

        /// <summary>Hints for drawing flattened form fields; kept for whoever draws the pages.</summary>
        public PdfFlattenOption FlattenOption { get; } = new PdfFlattenOption();

        /// <summary>Form options applied when saving.</summary>
        public PdfFormSettings FormSettings { get; } = new PdfFormSettings();

        /// <summary>The document outline (bookmarks), read on first use.</summary>
        public PdfBookmarkBase Bookmarks
        {
            get
            {
                ThrowIfDisposed();
                if (bookmarks == null)
                {
                    pageContext.Load();
                    bookmarks = PdfBookmarkBase.Read(this);
                }

                return bookmarks;
            }
        }

        /// <summary>The named destinations of the document (the /Dests name tree), read on first use.</summary>
        public PdfNamedDestinationCollection NamedDestinationCollection
        {
            get
            {
                ThrowIfDisposed();
                if (namedDestinations == null)
                {
                    pageContext.Load();
                    namedDestinations = PdfNamedDestinationCollection.Read(this);
                }

                return namedDestinations;
            }
        }

        /// <summary>
        /// The document catalog; changes to it are saved. The named destinations are read before
        /// the catalog is handed out, so clearing its /Names entry does not lose them: they are
        /// written again when the collection was added to.
        /// </summary>
        public PdfDictionary Catalog
        {
            get
            {
                ThrowIfDisposed();
                _ = NamedDestinationCollection;
                return new PdfDictionary(Sharp.Internals.Catalog);
            }
        }

        internal SharpDocument Sharp { get; private set; }

        internal string? Password { get; }

        internal PdfDocumentText Text => text;

        internal PdfDocumentState? PDFDocumentState { get; private set; }

        /// <summary>
        /// Writes the document with its changes: choice-field appearances are brought up to date,
        /// fields marked to flatten (all of them when <see cref="FormSettings"/> says so) are drawn
        /// into their pages and removed from the form, keys marked for removal go, bookmarks and
        /// named destinations are written, and the document is protected as it was when opened.
        /// </summary>
        public void Save(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));
            ThrowIfDisposed();
            pageContext.Load();

            if (Sharp.IsReadOnly)
                throw new PdfException("The document is read-only and cannot be saved.");

            var flattener = new PdfAppearanceFlattener(this);
            Form?.PrepareForSave(flattener, FormSettings.FlattensForm);
            flattener.WriteContents();
            bookmarks?.WriteIfChanged();
            namedDestinations?.WriteIfChanged();
            if (PDFDocumentState?.SecurityObj is PdfDocumentSecurity toApply)
                toApply.Apply(Sharp);

            var output = new MemoryStream();
            Sharp.Save(output, false);
            byte[] saved = output.ToArray();
            stream.Write(saved, 0, saved.Length);
            stream.Flush();

            Reopen(saved);
            if (PDFDocumentState != null)
                PDFDocumentState.StateSave = false;
            SavedToStream?.Invoke(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            text.Dispose();
            Sharp.Dispose();
            PDFDocumentState = null;
            GC.SuppressFinalize(this);
        }

        /// <summary>Notes that the document has changes that a save would write.</summary>
        internal void MarkChanged()
        {
            if (PDFDocumentState != null)
                PDFDocumentState.StateSave = true;
        }

        internal SharpPage SharpPage(int index) => Sharp.Pages[index];

        internal int PageIndexOf(PdfSharp.Pdf.PdfDictionary page)
        {
            for (int i = 0; i < Sharp.PageCount; i++)
            {
                if (ReferenceEquals(Sharp.Pages[i], page))
                    return i;
            }

            return -1;
        }

        /// <summary>The zero-based index of the page whose /Annots holds the annotation, or -1.</summary>
        internal int PageIndexOfAnnotation(PdfSharp.Pdf.PdfDictionary annotation)
        {
            if (annotationPages == null)
            {
                annotationPages = new Dictionary<PdfSharp.Pdf.PdfDictionary, int>(ReferenceEqualityComparer.Instance);
                for (int i = 0; i < Sharp.PageCount; i++)
                {
                    foreach (var item in PdfObjects.Dictionaries(PdfObjects.Array(PdfObjects.Get(Sharp.Pages[i], "/Annots"))))
                        annotationPages.TryAdd(item, i);
                }
            }

            if (annotationPages.TryGetValue(annotation, out int index))
                return index;
            var page = PdfObjects.Dictionary(PdfObjects.Get(annotation, "/P"));
            return page == null ? -1 : PageIndexOf(page);
        }

        internal void ReadPages()
        {
            var list = new List<PdfLoadedPage>();
            for (int i = 0; i < Sharp.PageCount; i++)
                list.Add(new PdfLoadedPage(this, i, Sharp.Pages[i]));
            pages.Reset(list);
        }

        private void Reopen(byte[] saved)
        {
            // PDFsharp writes a document only once; the saved bytes are read again and every object
            // handed out so far is bound to its counterpart in them.
            string? reopenPassword = security.IsEncrypted ? security.ReopenPassword : Password;
            var fresh = PdfDocumentSecurity.Open(saved, reopenPassword, out var freshSecurity);
            if (security.IsEncrypted && PDFDocumentState?.SecurityObj != null)
            {
                // The copy was protected with the passwords decided at the first open; keep them
                // (read again, a copy opened with the user password would get a new owner password).
                freshSecurity = security;
            }

            Sharp.Dispose();
            Sharp = fresh;
            security = freshSecurity;
            annotationPages = null;
            text.Reset(saved, reopenPassword);
            if (PDFDocumentState != null)
                PDFDocumentState.Rebind(security, fresh.SecurityHandler);

            for (int i = 0; i < pages.Count && i < fresh.PageCount; i++)
                pages[i].Rebind(fresh.Pages[i]);
            form?.Rebind();
            bookmarks?.Rebind();
        }

        private static byte[] ReadAll(Stream file)
        {
            if (file == null)
                throw new ArgumentNullException(nameof(file));
            if (file.CanSeek)
                file.Position = 0;
            var copy = new MemoryStream();
            file.CopyTo(copy);
            return copy.ToArray();
        }

        private void ThrowIfDisposed()
        {
            if (disposed)
                throw new ObjectDisposedException(nameof(PdfLoadedDocument));
        }
    }

    /// <summary>Whether the page list of a document has been read.</summary>
    public class PdfPageContext
    {
        private readonly PdfLoadedDocument document;

        internal PdfPageContext(PdfLoadedDocument document)
        {
            this.document = document;
        }

        public bool IsLoaded { get; private set; }

        /// <summary>Reads the page list (once).</summary>
        public void Load()
        {
            if (IsLoaded)
                return;
            document.ReadPages();
            IsLoaded = true;
        }
    }

    /// <summary>The pages of a loaded document, by zero-based index.</summary>
    public class PdfLoadedPageCollection : IEnumerable<PdfLoadedPage>
    {
        private readonly PdfLoadedDocument document;
        private List<PdfLoadedPage> pages = new List<PdfLoadedPage>();

        internal PdfLoadedPageCollection(PdfLoadedDocument document)
        {
            this.document = document;
        }

        public int Count => pages.Count;

        public PdfLoadedPage this[int index] => pages[index];

        /// <summary>The save state of the document the pages belong to; null once it is disposed.</summary>
        public PdfDocumentState? PDFDocument => document.PDFDocumentState;

        public IEnumerator<PdfLoadedPage> GetEnumerator() => pages.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        internal void Reset(List<PdfLoadedPage> list) => pages = list;
    }

    /// <summary>
    /// What a save of the document carries over: whether there are changes to save, how the saved
    /// copy is protected (null: not at all), and the PDFsharp handler that decrypted the source.
    /// </summary>
    public class PdfDocumentState
    {
        internal PdfDocumentState(PdfDocumentSecurity security, object? encryptor)
        {
            Rebind(security, encryptor);
        }

        /// <summary>True when changes were made since the document was opened or last saved.</summary>
        public bool StateSave { get; set; }

        /// <summary>The protection the saved copy gets; null saves it unprotected.</summary>
        public object? SecurityObj { get; set; }

        /// <summary>The security handler that decrypted the document (PDFsharp's), or null.</summary>
        public object? Encryptor { get; set; }

        internal void Rebind(PdfDocumentSecurity security, object? encryptor)
        {
            SecurityObj = security.IsEncrypted ? security : null;
            Encryptor = security.IsEncrypted ? encryptor : null;
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class PdfDocumentManager
    {
        /// <summary>The loader that keeps the document's annotations.</summary>
        private AnnotationsLoader AnnotationFilter => this.annotationsLoader;

        /// <summary>The loader that keeps the document's form fields.</summary>
        private AnnotationsLoader FormFieldsFilter => this.annotationsLoader;

        /// <summary>
        /// Opens the document from a stream or its bytes and, once it is open, gives the pages their
        /// renderer and reports the load. Failures are reported through the load events.
        /// </summary>
        internal void LoadDocument(object documentSource, string? password)
        {
            bool failed = false;
            EventHandler<DocumentLoadFailedEventArgs> onFailed = (sender, e) => failed = true;
            EventHandler<PasswordRequestedEventArgs> onPasswordRequested = (sender, e) => failed = true;
            this.DocumentLoadingFailed += onFailed;
            this.PasswordRequested += onPasswordRequested;
            this.CancellationTokenSource = new CancellationTokenSource();
            byte[] documentBytes = ReadDocumentBytes(documentSource);
            this.LoadNewDocument(documentBytes, password, this.annotationsLoader.DocumentFlattenOptions);
            this.DocumentLoadingFailed -= onFailed;
            this.PasswordRequested -= onPasswordRequested;
            if (!failed && this.LoadedDocument != null)
            {
                this.LoadedDocument.SavedToStream += this.OnDocumentModified;
                this.PageContentManager = new PdfPageContentManager();
                this.PageContentManager.CreateNewPageContentProvider(this, new MemoryStream(documentBytes), password);
                this.NotifyDocumentLoadingCompleted(this.PageCount);
                if (password != null)
                {
                    this.PasswordVerified?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        private static byte[] ReadDocumentBytes(object documentSource)
        {
            if (documentSource is byte[] bytes)
            {
                return bytes;
            }

            var stream = (Stream)documentSource;
            if (stream.CanSeek)
            {
                stream.Position = 0;
            }

            using var copy = new MemoryStream();
            stream.CopyTo(copy);
            return copy.ToArray();
        }

        /// <summary>
        /// Gives the loader the opened document, which reads its custom bookmarks; each page's
        /// annotations are loaded as the page is drawn.
        /// </summary>
        private void LoadDocumentAnnotations(AnnotationsLoader annotations)
        {
            annotations.SetDocumentManager(this);
            this.IsDocumentReady = !this.cancelAnnotationsLoadingTask;
        }

        /// <summary>Stops the annotation loading and waits for it to end.</summary>
        private void DestroyAnnotationsLoadingThread()
        {
            if (this.annotationsLoadingTask != null)
            {
                this.AwaitAnnotationsLoadingTaskCompletion(true);
                this.annotationsLoadingTask = null;
            }
        }

        /// <summary>A save changed the document: listeners read it again.</summary>
        private void OnDocumentModified(object? sender, EventArgs e)
        {
            this.OnPropertyChanged(nameof(this.LoadedDocument));
        }
    }
}

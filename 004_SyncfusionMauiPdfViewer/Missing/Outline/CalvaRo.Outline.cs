using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class CalvaRo
    {
        private HyperlinkDialog? hyperlinkDialog;

        /// <summary>Occurs when a link to a web address is tapped; a handler that sets Handled keeps the viewer from asking to open it.</summary>
        public event EventHandler<HyperlinkClickedEventArgs>? HyperlinkClicked;

        /// <summary>Gets the bookmarks of the document's outline, each with those nested in it.</summary>
        public IReadOnlyList<OutlineElement> DocumentOutline { get; private set; } = Array.Empty<OutlineElement>();

        /// <summary>Gets the custom bookmarks, which are saved into the document as its outline.</summary>
        public ObservableCollection<Bookmark> CustomBookmarks => this.AnnotationsLoader.CustomBookmarks;

        /// <summary>Gets or sets whether the outline pane shows beside the pages.</summary>
        public bool IsOutlineViewVisible
        {
            get => this.OutlinePane.IsVisible;
            set => this.OutlinePane.IsVisible = value;
        }

        /// <summary>The pane of the outline and the custom bookmarks.</summary>
        internal OutlinePane OutlinePane { get; private set; } = null!;

        /// <summary>Asks before a web address opens.</summary>
        internal HyperlinkDialog HyperlinkDialog => this.hyperlinkDialog ??= this.CreateHyperlinkDialog();

        /// <summary>Hands the document, as it would be saved, to the system's print dialog.</summary>
        public void PrintDocument()
        {
            if (this.DocumentManager == null)
            {
                return;
            }

            var stream = new MemoryStream();
            this.SaveDocument(stream);
            stream.Position = 0;
            new PrintService().Print(stream, this.Handler!, this.PageCount);
        }

        /// <summary>Adds a custom bookmark for the current page, named after it.</summary>
        internal void AddCustomBookmark()
        {
            this.CustomBookmarks.Add(new Bookmark($"Page {this.PageNumber}", this.PageNumber));
        }

        private void InitializeOutline()
        {
            this.OutlinePane = new OutlinePane(this);
            this.ScrollView.Children.Insert(1, this.OutlinePane);
            this.CustomBookmarks.CollectionChanged += (sender, e) => this.Dispatcher.Dispatch(this.OutlinePane.RefreshBookmarks);
            this.AnnotationsLoader.LinkTapped += (sender, e) => this.OnLinkTapped(e.LinkView);
            this.DocumentLoaded += (sender, e) => this.ShowOutlineAndLinks();
            this.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(this.PageCount) && this.PageCount == 0)
                {
                    this.DocumentOutline = Array.Empty<OutlineElement>();
                    this.OutlinePane.SetOutline(Array.Empty<BookmarkPaneBindingContext>());
                }
            };
        }

        /// <summary>Once the custom bookmarks are read, the outline shows and the links lie over the pages.</summary>
        private void ShowOutlineAndLinks()
        {
            var documentManager = this.DocumentManager!;
            documentManager.AwaitAnnotationsLoadingTaskCompletion();
            var bookmarks = documentManager.LoadedDocument.Bookmarks;
            this.DocumentOutline = bookmarks.Select(OutlineElement.FromBookmark).ToList();
            this.OutlinePane.SetOutline(bookmarks.Select(bookmark => new BookmarkPaneBindingContext(bookmark)));
            foreach (var page in documentManager.Pages)
            {
                this.AnnotationsLoader.RenderLinkAnnotations(page);
            }
        }

        /// <summary>
        /// A link to a page goes there. A link to a web address raises HyperlinkClicked; unless a
        /// handler handled it, the hyperlink dialog asks before the address opens.
        /// </summary>
        private void OnLinkTapped(LinkView linkView)
        {
            if (linkView.DestinationPageNumber > 0)
            {
                this.GoToPage(linkView.DestinationPageNumber);
                return;
            }

            var args = new HyperlinkClickedEventArgs(linkView.Uri);
            this.HyperlinkClicked?.Invoke(this, args);
            if (!args.Handled)
            {
                this.HyperlinkUri = linkView.Uri;
                this.IsNavigationDialogOpened = true;
                this.HyperlinkDialog.Ask(linkView.Uri);
            }
        }

        private HyperlinkDialog CreateHyperlinkDialog()
        {
            var dialog = new HyperlinkDialog { ParentView = this, IsVisible = false };
            dialog.CloseRequested += (sender, e) =>
            {
                dialog.IsOpen = false;
                this.IsNavigationDialogOpened = false;
            };
            this.ScrollView.Children.Add(dialog);
            return dialog;
        }
    }
}

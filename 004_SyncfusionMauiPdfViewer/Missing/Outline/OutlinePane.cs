using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.ListView;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The pane beside the pages: the document's outline, whose elements open to show those nested
    /// in them, over the custom bookmarks, which are added for the current page, renamed in their
    /// entries and removed. Tapping an element or a bookmark goes to its page.
    /// </summary>
    internal class OutlinePane : Grid
    {
        private const double ExpandIconWidth = 24;

        private readonly CalvaRo pdfViewer;

        private List<BookmarkPaneBindingContext> outline = new List<BookmarkPaneBindingContext>();

        internal OutlinePane(CalvaRo pdfViewer)
        {
            this.pdfViewer = pdfViewer;
            this.WidthRequest = 280;
            this.HorizontalOptions = LayoutOptions.Start;
            this.BackgroundColor = Colors.White;
            this.IsVisible = false;
            this.RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star));
            this.OutlineList.ItemTemplate = new DataTemplate(this.CreateOutlineItem);
            this.OutlineList.ItemTapped += (sender, e) => pdfViewer.GoToPage(((BookmarkPaneBindingContext)e.DataItem).PageIndex + 1);
            this.BookmarkList.ItemTemplate = new DataTemplate(this.CreateBookmarkItem);
            this.BookmarkList.ItemTapped += (sender, e) => pdfViewer.GoToPage(((Bookmark)e.DataItem).PageNumber);
            this.AddButton.Clicked += (sender, e) => pdfViewer.AddCustomBookmark();
            var bookmarksHeader = new Grid { ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) } };
            bookmarksHeader.Add(new Label { Text = "Bookmarks", FontAttributes = FontAttributes.Bold, Margin = new Thickness(8) }, 0, 0);
            bookmarksHeader.Add(this.AddButton, 1, 0);
            this.Add(new Label { Text = "Outline", FontAttributes = FontAttributes.Bold, Margin = new Thickness(8) }, 0, 0);
            this.Add(new ScrollView { Content = this.OutlineList }, 0, 1);
            this.Add(bookmarksHeader, 0, 2);
            this.Add(new ScrollView { Content = this.BookmarkList }, 0, 3);
        }

        /// <summary>The elements of the outline in sight.</summary>
        internal SfListView OutlineList { get; } = new SfListView();

        /// <summary>The custom bookmarks.</summary>
        internal SfListView BookmarkList { get; } = new SfListView();

        /// <summary>Adds a custom bookmark for the current page.</summary>
        internal Button AddButton { get; } = new Button { Text = "+", BackgroundColor = Colors.Transparent };

        /// <summary>Shows the elements of the document's outline, each closed.</summary>
        internal void SetOutline(IEnumerable<BookmarkPaneBindingContext> elements)
        {
            this.outline = elements.ToList();
            this.RefreshOutline();
        }

        /// <summary>Lists the custom bookmarks as they are now.</summary>
        internal void RefreshBookmarks()
        {
            this.BookmarkList.ItemsSource = this.pdfViewer.CustomBookmarks.ToList();
        }

        /// <summary>Lists each top element and, under an open one, those nested in it, one level further in.</summary>
        private void RefreshOutline()
        {
            this.OutlineList.ItemsSource = InSight(this.outline, 0).ToList();
        }

        private static IEnumerable<BookmarkPaneBindingContext> InSight(IEnumerable<BookmarkPaneBindingContext> elements, int level)
        {
            foreach (var element in elements)
            {
                element.LeftMargin = level;
                yield return element;
                foreach (var child in element.IsExpanded ? InSight(element.Children, level + 1) : Enumerable.Empty<BookmarkPaneBindingContext>())
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// An element: its expand icon, which opens or closes it, then its title, indented by its
        /// level. Where no element has children, the room of the icon is taken back.
        /// </summary>
        private View CreateOutlineItem()
        {
            var expandIcon = new Label { HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };
            expandIcon.SetBinding(Label.TextProperty, new Binding(nameof(BookmarkPaneBindingContext.IsExpanded), converter: new OutlineElementExpandIconConverter { IsRTL = this.FlowDirection == FlowDirection.RightToLeft }));
            expandIcon.SetBinding(IsVisibleProperty, nameof(BookmarkPaneBindingContext.HasChildren));
            expandIcon.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    var element = (BookmarkPaneBindingContext)expandIcon.BindingContext;
                    element.IsExpanded = !element.IsExpanded;
                    this.RefreshOutline();
                }),
            });
            var title = new Label { VerticalTextAlignment = TextAlignment.Center, Margin = new Thickness(4) };
            title.SetBinding(Label.TextProperty, nameof(BookmarkPaneBindingContext.Title));
            var item = new Grid
            {
                ColumnDefinitions = { new ColumnDefinition(ExpandIconWidth), new ColumnDefinition(GridLength.Star) },
                Margin = (Thickness)new OutlineElementMarginConverter().Convert(this.outline.Any(element => element.HasChildren), typeof(Thickness), null, CultureInfo.CurrentCulture)!,
            };
            item.SetBinding(PaddingProperty, new Binding(nameof(BookmarkPaneBindingContext.LeftMargin), converter: new OutlineElementPaddingConverter(), converterParameter: this.FlowDirection));
            item.Add(expandIcon, 0, 0);
            item.Add(title, 1, 0);
            return item;
        }

        /// <summary>A custom bookmark: the entry its name is edited in, and the button that removes it.</summary>
        private View CreateBookmarkItem()
        {
            var remove = new Label { Text = "\u2715", VerticalTextAlignment = TextAlignment.Center, Margin = new Thickness(8, 0) };
            remove.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => this.pdfViewer.CustomBookmarks.Remove((Bookmark)remove.BindingContext)) });
            var item = new Grid { ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) } };
            item.Add(new CustomBookmarkEditEntry(), 0, 0);
            item.Add(remove, 1, 0);
            return item;
        }
    }
}

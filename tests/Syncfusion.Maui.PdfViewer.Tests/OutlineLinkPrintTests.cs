using PdfSharp.Drawing;
using PdfSharp.Pdf;
using Syncfusion.Maui.ListView;

namespace Syncfusion.Maui.PdfViewer.Tests;

public class OutlineLinkPrintTests
{
    /// <summary>A PDF of letter pages whose outline is Starters (page 1, holding Soups, page 2), then Mains (page 3); page 1 links to a web address and to page 3.</summary>
    static byte[] MakeMenuPdf(bool outline = true)
    {
        // The document is built with PdfSharp, apart from the library the viewer reads with.
        using var document = new PdfDocument();
        for (int index = 0; index < 3; index++)
            document.AddPage();
        if (outline)
        {
            // The third argument marks Starters open in the file. The pane still starts with Soups
            // hidden.
            document.Outlines.Add("Starters", document.Pages[0], true).Outlines.Add("Soups", document.Pages[1]);
            document.Outlines.Add("Mains", document.Pages[2]);
        }

        // PDF space: from the bottom left of the page.
        document.Pages[0].AddWebLink(new PdfRectangle(new XRect(72, 700, 200, 30)), "https://example.com/menu");
        // The destination page counts from 1.
        document.Pages[0].AddDocumentLink(new PdfRectangle(new XRect(72, 600, 200, 30)), 3);
        using var stream = new MemoryStream();
        document.Save(stream);
        return stream.ToArray();
    }

    /// <summary>
    /// Each nesting level adds two spaces. Children must not be null.
    /// </summary>
    static string[] Titles(IEnumerable<OutlineElement> elements) =>
        elements.SelectMany(element => Titles(element.Children!).Select(title => "  " + title).Prepend(element.Title)).ToArray();

    /// <summary>Taps the item of the list that shows the data item, as a user does.</summary>
    static void TapItem(SfListView list, object dataItem) =>
        ((TapGestureRecognizer)list.Children.OfType<View>().Single(view => view.BindingContext == dataItem).GestureRecognizers.Last()).Command.Execute(null);

    /// <summary>
    /// The label must carry exactly one tap recognizer.
    /// </summary>
    static void TapLabel(View view) => ((TapGestureRecognizer)view.GestureRecognizers.Single()).Command.Execute(null);

    static List<View> Items(SfListView list) => list.Children.OfType<View>().ToList();

    [Fact]
    public async Task Outline_pane_shows_the_nested_bookmarks_and_tapping_one_goes_to_its_page()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(MakeMenuPdf());
        var pane = await app.OnMainAsync(() => app.Viewer.OutlinePane);
        Assert.Equal(["Starters", "  Soups", "Mains"], await app.OnMainAsync(() => Titles(app.Viewer.DocumentOutline)));
        await app.OnMainAsync(() => app.Tap("Navigation_Id"));
        Assert.True(await app.OnMainAsync(() => app.Viewer.IsOutlineViewVisible));
        Assert.Equal(["Starters", "Mains"], await app.OnMainAsync(() => Items(pane.OutlineList).Select(item => ((BookmarkPaneBindingContext)item.BindingContext).Title)));

        // Opening Starters shows Soups under it, one level in; tapping Soups goes to page 2.
        await app.OnMainAsync(() => TapLabel((View)((Grid)Items(pane.OutlineList)[0]).Children[0]));
        var soups = await app.OnMainAsync(() => (BookmarkPaneBindingContext)Items(pane.OutlineList)[1].BindingContext);
        // LeftMargin is the nesting level, 1 here, and it gives a left padding of 24.
        Assert.Equal(("Soups", 1, 24d), await app.OnMainAsync(() => (soups.Title, soups.LeftMargin, ((Grid)Items(pane.OutlineList)[1]).Padding.Left)));
        // The expander shows the down triangle while open.
        Assert.Equal("\u25BC", await app.OnMainAsync(() => ((Label)((Grid)Items(pane.OutlineList)[0]).Children[0]).Text));
        await app.OnMainAsync(() => TapItem(pane.OutlineList, soups));
        Assert.Equal(2, await app.OnMainAsync(() => app.Viewer.PageNumber));

        // Closing it hides Soups again.
        await app.OnMainAsync(() => TapLabel((View)((Grid)Items(pane.OutlineList)[0]).Children[0]));
        Assert.Equal(2, await app.OnMainAsync(() => Items(pane.OutlineList).Count));
    }

    [Fact]
    public async Task Custom_bookmarks_are_added_renamed_and_removed_and_come_back_from_the_saved_document()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(MakeMenuPdf(outline: false));
        var pane = await app.OnMainAsync(() => app.Viewer.OutlinePane);
        await app.OnMainAsync(() =>
        {
            // A bookmark takes the current page and is named after it. The list keeps the order in
            // which bookmarks were added.
            app.Viewer.GoToPage(2);
            pane.AddButton.SendClicked();
            app.Viewer.GoToPage(1);
            pane.AddButton.SendClicked();
        });
        await app.WaitForAsync(() => Items(pane.BookmarkList).Count == 2);
        Assert.Equal(["Page 2", "Page 1"], await app.OnMainAsync(() => app.Viewer.CustomBookmarks.Select(bookmark => bookmark.Name)));

        // Renamed in its entry (an emptied entry keeps the name), the other one removed.
        await app.OnMainAsync(() =>
        {
            var entry = ((Grid)Items(pane.BookmarkList)[0]).Children.OfType<CustomBookmarkEditEntry>().Single();
            entry.Text = "Desserts";
            // An empty name is refused, so Desserts stays.
            entry.Text = "";
            // Child 1 of a row is its remove label.
            TapLabel((View)((Grid)Items(pane.BookmarkList)[1]).Children[1]);
        });
        await app.WaitForAsync(() => Items(pane.BookmarkList).Count == 1);
        Assert.Equal([("Desserts", 2)], await app.OnMainAsync(() => app.Viewer.CustomBookmarks.Select(bookmark => (bookmark.Name, bookmark.PageNumber))));

        using var saved = new MemoryStream();
        await app.OnMainAsync(() => app.Viewer.SaveDocument(saved));
        await app.LoadAsync(saved.ToArray());
        Assert.Equal([("Desserts", 2)], await app.OnMainAsync(() => app.Viewer.CustomBookmarks.Select(bookmark => (bookmark.Name, bookmark.PageNumber))));
        // Custom bookmarks are saved as the document's outline.
        Assert.Equal(["Desserts"], await app.OnMainAsync(() => Titles(app.Viewer.DocumentOutline)));
        await app.WaitForAsync(() => Items(pane.BookmarkList).Count == 1);
        await app.OnMainAsync(() => TapItem(pane.BookmarkList, app.Viewer.CustomBookmarks[0]));
        Assert.Equal(2, await app.OnMainAsync(() => app.Viewer.PageNumber));
    }

    [Fact]
    public async Task Saving_keeps_the_outline_read_from_the_document_with_its_nesting_less_what_was_removed()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(MakeMenuPdf());
        var pane = await app.OnMainAsync(() => app.Viewer.OutlinePane);
        await app.WaitForAsync(() => Items(pane.BookmarkList).Count == 2);
        // Removes Mains, the second row. Starters keeps its child Soups.
        await app.OnMainAsync(() => TapLabel((View)((Grid)Items(pane.BookmarkList)[1]).Children[1]));
        using var saved = new MemoryStream();
        await app.OnMainAsync(() => app.Viewer.SaveDocument(saved));
        await app.LoadAsync(saved.ToArray());
        Assert.Equal(["Starters", "  Soups"], await app.OnMainAsync(() => Titles(app.Viewer.DocumentOutline)));
        Assert.Equal(2, await app.OnMainAsync(() => app.Viewer.CustomBookmarks[0].ChildBookmarks[0].PageNumber));
    }

    [Fact]
    public async Task Tapping_a_web_link_raises_HyperlinkClicked_and_the_dialog_opens_it_a_page_link_goes_to_its_page()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(MakeMenuPdf());
        string clicked = null;
        await app.OnMainAsync(() => app.Viewer.HyperlinkClicked += (s, e) => clicked = e.Uri);
        var links = await app.OnMainAsync(() => app.Viewer.DocumentManager!.Pages[0].Children.OfType<LinkView>().ToList());
        Assert.Equal(2, links.Count);
        // Laid over the page in fractions of it: x = 72 / (612 - 200), the top 792 - 730 = 62 points down.
        var bounds = await app.OnMainAsync(() => AbsoluteLayout.GetLayoutBounds(links[0]));
        // Proportional layout divides by the room left: y is 62 / (792 - 30) = 62 / 762, and width
        // and height are shares of the page.
        Assert.Equal([72 / 412d, 62 / 762d, 200 / 612d, 30 / 792d], new[] { bounds.X, bounds.Y, bounds.Width, bounds.Height }, (x, y) => Math.Abs(x - y) < 1e-3);

        await app.OnMainAsync(() => TapLabel(links[0]));
        Assert.Equal("https://example.com/menu", clicked);
        var dialog = await app.OnMainAsync(() => app.Viewer.HyperlinkDialog);
        Assert.True(await app.OnMainAsync(() => dialog.IsOpen && dialog.IsVisible));
        Assert.Contains("https://example.com/menu", await app.OnMainAsync(() => dialog.GetVisualTreeDescendants().OfType<Label>().Select(label => label.Text).ToList()));
        await app.OnMainAsync(() => dialog.Buttons.OfType<Button>().Single(button => button.Text == "OPEN").SendClicked());
        // The host writes "[open]" and the address when it opens a link.
        await app.WaitForOutputAsync("[open] https://example.com/menu");
        Assert.False(await app.OnMainAsync(() => dialog.IsOpen || app.Viewer.IsNavigationDialogOpened));

        await app.OnMainAsync(() => TapLabel(links[1]));
        Assert.Equal(3, await app.OnMainAsync(() => app.Viewer.PageNumber));
    }

    [Fact]
    public async Task A_handled_link_opens_no_dialog_and_cancel_closes_the_dialog_without_opening_the_link()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(MakeMenuPdf());
        bool handle = true;
        // The flag is read at each click, so one handler serves both cases.
        await app.OnMainAsync(() => app.Viewer.HyperlinkClicked += (s, e) => e.Handled = handle);
        var link = await app.OnMainAsync(() => app.Viewer.DocumentManager!.Pages[0].Children.OfType<LinkView>().First());
        await app.OnMainAsync(() => TapLabel(link));
        Assert.False(await app.OnMainAsync(() => app.Viewer.IsNavigationDialogOpened));

        handle = false;
        await app.OnMainAsync(() => TapLabel(link));
        var dialog = await app.OnMainAsync(() => app.Viewer.HyperlinkDialog);
        Assert.True(await app.OnMainAsync(() => dialog.IsOpen));
        await app.OnMainAsync(() => dialog.Buttons.OfType<Button>().Single(button => button.Text == "CANCEL").SendClicked());
        Assert.False(await app.OnMainAsync(() => dialog.IsOpen || app.Viewer.IsNavigationDialogOpened));
        // No link was opened at all.
        Assert.DoesNotContain("[open]", app.Output);
    }

    [Fact]
    public async Task Print_hands_the_document_to_the_host_print_controller()
    {
        using var app = await RunningViewer.StartAsync();
        // With no document there is nothing to print.
        await app.OnMainAsync(() => app.Tap("Print_Document_Id"));
        await app.LoadAsync(MakeMenuPdf());
        await app.OnMainAsync(() => app.Tap("Print_Document_Id"));
        // Only the start of the line is fixed.
        await app.WaitForOutputAsync("[print] document (3 pages, ");
        // The tap with no document printed nothing, so exactly one print line appears.
        Assert.Single(app.Output.Split('\n'), line => line.StartsWith("[print]"));
    }
}

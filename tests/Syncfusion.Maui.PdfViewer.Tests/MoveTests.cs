namespace Syncfusion.Maui.PdfViewer.Tests;

public class MoveTests
{
    static (double, double)[] ThreePages => [(612, 792), (612, 792), (612, 792)];

    [Fact]
    public async Task Toolbar_moves_to_the_next_and_previous_page_and_the_entry_reads_the_page()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(RunningViewer.MakePdf(ThreePages));
        await app.OnMainAsync(() => app.Tap("Page_Down_Id"));
        Assert.Equal(2, await app.OnMainAsync(() => app.Viewer.PageNumber));
        Assert.Equal("2 of 3", await app.OnMainAsync(() => app.Viewer.PageEntryBorder!.PageEntry.Text));
        // The count label is built from several labels, joined here.
        Assert.Equal("2/3", await app.OnMainAsync(() => string.Concat(((Layout)app.Viewer.ScrollView.PageCountLabel.Content).Children.OfType<Label>().Select(label => label.Text))));
        await app.OnMainAsync(() => app.Tap("Page_Up_Id"));
        Assert.Equal(1, await app.OnMainAsync(() => app.Viewer.PageNumber));
        // On the first page, moving up is disabled.
        Assert.False(await app.OnMainAsync(() => app.Viewer.PrimaryToolbar.GetView("Page_Up_Id")!.IsEnabled));
    }

    [Fact]
    public async Task Page_entry_goes_to_the_last_and_first_page_and_refuses_a_page_outside_the_document()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(RunningViewer.MakePdf(ThreePages));
        await app.OnMainAsync(() => app.EnterPage("3"));
        Assert.Equal(3, await app.OnMainAsync(() => app.Viewer.PageNumber));
        // On the last page, moving down is disabled.
        Assert.False(await app.OnMainAsync(() => app.Viewer.PrimaryToolbar.GetView("Page_Down_Id")!.IsEnabled));
        await app.OnMainAsync(() => app.EnterPage("9"));
        // A page outside 1 to 3 opens the error dialog and leaves the page unchanged.
        Assert.True(await app.OnMainAsync(() => app.Viewer.ScrollView.PageNavigationErrorDialog.IsOpen));
        Assert.Equal(3, await app.OnMainAsync(() => app.Viewer.PageNumber));
        // The entry goes back to the current page.
        Assert.Equal("3 of 3", await app.OnMainAsync(() => app.Viewer.PageEntryBorder!.PageEntry.Text));
        await app.OnMainAsync(() => app.EnterPage("1"));
        Assert.Equal(1, await app.OnMainAsync(() => app.Viewer.PageNumber));
    }
}

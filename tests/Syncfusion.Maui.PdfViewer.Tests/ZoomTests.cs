namespace Syncfusion.Maui.PdfViewer.Tests;

public class ZoomTests
{
    [Fact]
    public async Task Zoom_in_from_the_toolbar_shows_the_percentage_and_renders_the_page_larger()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(RunningViewer.MakePdf((612, 792), (612, 792)));
        // Width at the default 100% zoom.
        int before = (await app.PageImageAsync(1)).Width;
        // The image shown before zooming, so the later read waits for a render other than this
        // one.
        var shown = await app.OnMainAsync(() => app.Viewer.DocumentManager!.Pages[0].ContentView.Source);
        await app.OnMainAsync(() => app.Tap("Zoom_In_Id"));
        Assert.Equal(1.25, await app.OnMainAsync(() => app.Viewer.ZoomFactor));
        Assert.Equal("125%", await app.OnMainAsync(() => ((ToolbarIconWithDropdownforZoomPercentage)app.Viewer.PrimaryToolbar.TrailingView.OfType<ZoomToolbarItem>().Single().View).IconLabel.Text));
        // One zoom-in step is 1.25, so e.g. a 500-pixel page becomes 625, with 2 pixels allowed
        // for rounding.
        Assert.InRange((await app.PageImageAsync(1, shown)).Width, before * 1.25 - 2, before * 1.25 + 2);
    }

    [Fact]
    public async Task Fit_page_fits_the_whole_page_into_the_view_where_fit_width_fills_its_width()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(RunningViewer.MakePdf((612, 792)));
        var viewport = await app.OnMainAsync(() => app.Viewer.ScrollView.ScrollView.ViewportSize);
        // The default fits the width: the page gets the viewport width less the spacing on both
        // sides, to three decimals.
        Assert.Equal(viewport.Width - 2 * PdfRenderer.PageSpacing, await app.OnMainAsync(() => app.Viewer.PdfRenderer!.GetScaledSize(0).Width), 3);
        await app.OnMainAsync(() => app.Viewer.ZoomMode = ZoomMode.FitToPage);
        // A portrait 612 x 792 page is limited by height when the whole page must fit.
        Assert.Equal(viewport.Height - 2 * PdfRenderer.PageSpacing, await app.OnMainAsync(() => app.Viewer.PdfRenderer!.GetScaledSize(0).Height), 3);
    }

    [Fact]
    public async Task Single_page_layout_shows_the_current_page_alone_and_moves_page_by_page()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(RunningViewer.MakePdf((612, 792), (612, 792), (612, 792)));
        // This button toggles the layout: the first tap gives single page, the second tap at the
        // end restores all pages.
        await app.OnMainAsync(() => app.Tap("PageViewMode_Id"));
        Assert.Equal(PageLayoutMode.Single, await app.OnMainAsync(() => app.Viewer.PageLayoutMode));
        Assert.NotNull(await app.OnMainAsync(() => app.Viewer.SinglePageScrollView));
        await app.OnMainAsync(() => app.Tap("Page_Down_Id"));
        Assert.Equal(2, await app.OnMainAsync(() => app.Viewer.PageNumber));
        Assert.Equal(new[] { 2 }, await app.OnMainAsync(() => app.Viewer.DrawingCanvas.PageViews.Where(page => page.IsVisible).Select(page => page.PageNumber).ToArray()));
        // Waits for page 2 to render before switching back.
        await app.PageImageAsync(2);
        await app.OnMainAsync(() => app.Tap("PageViewMode_Id"));
        Assert.Equal(3, await app.OnMainAsync(() => app.Viewer.DrawingCanvas.PageViews.Count(page => page.IsVisible)));
    }
}

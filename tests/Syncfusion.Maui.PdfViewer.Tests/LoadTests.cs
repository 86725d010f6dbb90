namespace Syncfusion.Maui.PdfViewer.Tests;

public class LoadTests
{
    [Fact]
    public async Task Viewer_on_a_page_loads_a_document_source_and_reports_its_page_count()
    {
        using var app = await RunningViewer.StartAsync();
        // The third page is landscape.
        var loaded = await app.LoadAsync(RunningViewer.MakePdf((612, 792), (612, 792), (792, 612)));
        Assert.Equal(3, loaded.PageCount);
        Assert.Equal(3, await app.OnMainAsync(() => app.Viewer.PageCount));
    }

    [Fact]
    public async Task Loading_another_document_from_a_stream_unloads_the_first_and_draws_the_pages_of_each()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(RunningViewer.MakePdf((612, 792), (612, 792), (612, 792)));
        // The first page is drawn before the reload, so the new load has to replace drawn pages.
        await app.PageImageAsync(1);
        var loaded = await app.LoadAsync(new MemoryStream(RunningViewer.MakePdf((300, 300))));
        Assert.Equal(1, loaded.PageCount);
        // Only the new document's single page keeps a page view.
        Assert.Equal(1, await app.OnMainAsync(() => app.Viewer.DrawingCanvas.PageViews.Count()));
        Assert.Equal(1, await app.OnMainAsync(() => app.Viewer.PageNumber));
        await app.PageImageAsync(1);
        await app.LoadAsync(RunningViewer.MakePdf((612, 792), (792, 612)));
        await app.PageImageAsync(1);
    }

    [Fact]
    public async Task A_file_that_is_not_a_PDF_raises_DocumentLoadFailed_with_the_reason()
    {
        using var app = await RunningViewer.StartAsync();
        var failed = new TaskCompletionSource<DocumentLoadFailedEventArgs>();
        await app.OnMainAsync(() =>
        {
            app.Viewer.DocumentLoadFailed += (s, e) => failed.TrySetResult(e);
            // A bad source does not throw. The failure comes through DocumentLoadFailed.
            app.Viewer.DocumentSource = "not a PDF"u8.ToArray();
        });
        // The timeout makes a missing event fail the test instead of hanging it.
        var e = await failed.Task.WaitAsync(TimeSpan.FromSeconds(15));
        Assert.Contains("PdfException", e.ErrorDetails);
        Assert.Equal(0, await app.OnMainAsync(() => app.Viewer.PageCount));
    }
}

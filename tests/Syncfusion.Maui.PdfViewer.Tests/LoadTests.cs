namespace Syncfusion.Maui.PdfViewer.Tests;

public class LoadTests
{
    [Fact]
    public async Task Viewer_on_a_page_loads_a_document_source_and_reports_its_page_count()
    {
        using var app = await RunningViewer.StartAsync();
        var loaded = await app.LoadAsync(RunningViewer.MakePdf((612, 792), (612, 792), (792, 612)));
        Assert.Equal(3, loaded.PageCount);
        Assert.Equal(3, await app.OnMainAsync(() => app.Viewer.PageCount));
    }
}

using SkiaSharp;

namespace Syncfusion.Maui.PdfViewer.Tests;

public class PageTests
{
    [Fact]
    public async Task Visible_page_is_rendered_at_its_size_times_the_zoom_and_is_not_blank()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(RunningViewer.MakePdf((612, 792), (612, 792)));
        using var image = await app.PageImageAsync(1);
        // The converter draws at the screen's pixel density (at least 2) on top of the page's scale.
        double scale = await app.OnMainAsync(() => app.Viewer.PdfRenderer!.DefaultZoom * app.Viewer.ZoomFactor) * Math.Max(2, (double)UIKit.UIScreen.MainScreen.Scale);
        Assert.InRange(image.Width, 612 * scale - 2, 612 * scale + 2);
        Assert.InRange(image.Height, 792 * scale - 2, 792 * scale + 2);
        // The page's black rectangle (20, 20, 60 x 40 points) comes out dark on white.
        Assert.True(image.GetPixel((int)(50 * scale), (int)(40 * scale)).Red < 64);
        Assert.True(image.GetPixel((int)(300 * scale), (int)(400 * scale)).Red > 192);
    }
}

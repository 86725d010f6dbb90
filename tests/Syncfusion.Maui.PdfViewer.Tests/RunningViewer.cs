using HostedPrograms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Syncfusion.Maui.PdfViewer.Tests;

/// <summary>The example app, its page holding a PDF viewer, started as HostedProgram starts a program.</summary>
sealed class RunningViewer : HostedProgram
{
    RunningViewer() : base(typeof(ExampleApp).Assembly, null)
    {
    }

    public CalvaRo Viewer => ((ExampleApp)Application.Current).PdfViewer;

    /// <summary>Starts the app and waits until its page, with the viewer, is shown.</summary>
    public static async Task<RunningViewer> StartAsync()
    {
        var app = new RunningViewer();
        await app.WaitForAsync(() => Application.Current is ExampleApp { PdfViewer.Handler: not null });
        return app;
    }

    /// <summary>Sets the viewer's document source and waits for DocumentLoaded; gives its event data.</summary>
    public async Task<DocumentLoadedEventArgs> LoadAsync(object documentSource)
    {
        var loaded = new TaskCompletionSource<DocumentLoadedEventArgs>();
        await OnMainAsync(() =>
        {
            Viewer.DocumentLoaded += (s, e) => loaded.TrySetResult(e);
            Viewer.DocumentSource = documentSource;
        });
        return await loaded.Task.WaitAsync(TimeSpan.FromSeconds(15));
    }

    /// <summary>A PDF of the given page sizes (points), each page with its number written on it.</summary>
    public static byte[] MakePdf(params (double Width, double Height)[] pages)
    {
        using var document = new PdfDocument();
        for (int index = 0; index < pages.Length; index++)
        {
            var page = document.AddPage();
            page.Width = XUnit.FromPoint(pages[index].Width);
            page.Height = XUnit.FromPoint(pages[index].Height);
            using var graphics = XGraphics.FromPdfPage(page);
            graphics.DrawRectangle(XBrushes.Black, 20, 20, 60, 40);
        }

        using var stream = new MemoryStream();
        document.Save(stream);
        return stream.ToArray();
    }
}

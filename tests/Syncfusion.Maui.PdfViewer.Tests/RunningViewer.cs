using HostedPrograms;
using SkiaSharp;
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

    /// <summary>Waits until the page (from 1) shows an image other than the one given, and decodes it.</summary>
    public async Task<SKBitmap> PageImageAsync(int pageNumber, ImageSource previous = null)
    {
        var page = await OnMainAsync(() => Viewer.DocumentManager!.Pages[pageNumber - 1]);
        await WaitForAsync(() => page.ContentView.Source != null && page.ContentView.Source != previous);
        var source = await OnMainAsync(() => (StreamImageSource)page.ContentView.Source);
        // The stream stays the page view's.
        var stream = await source.Stream(CancellationToken.None);
        using var copy = new MemoryStream();
        stream.Position = 0;
        await stream.CopyToAsync(copy);
        return SKBitmap.Decode(copy.ToArray());
    }

    /// <summary>Taps the item of the key in the viewer's toolbar.</summary>
    public void Tap(string key)
    {
        var item = Viewer.PrimaryToolbar.GetView(key)!;
        ((ToolbarStrip)item.Parent).Tap(item);
    }

    /// <summary>Types the text into the toolbar's page entry and completes it.</summary>
    public void EnterPage(string text)
    {
        var entry = Viewer.PageEntryBorder!.PageEntry;
        entry.Text = text;
        entry.SendCompleted();
    }

    /// <summary>Types the password into the password dialog and submits it.</summary>
    public void SubmitPassword(string password)
    {
        var entry = Viewer.ScrollView.PasswordDialog.PasswordEntry;
        entry.Text = password;
        entry.SendCompleted();
    }

    /// <summary>A PDF of the given page sizes (points), each with a black rectangle near its top left.</summary>
    public static byte[] MakePdf(params (double Width, double Height)[] pages) => MakePdf(null, pages);

    /// <summary>The same, protected by the password when one is given.</summary>
    public static byte[] MakePdf(string password, params (double Width, double Height)[] pages)
    {
        using var document = new PdfDocument();
        if (password != null)
        {
            document.SecuritySettings.UserPassword = password;
            document.SecuritySettings.OwnerPassword = password + "-owner";
        }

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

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

    /// <summary>Opens the search bar if it is closed, types the word and waits for the search to end; gives its result.</summary>
    public async Task<TextSearchResult> SearchAsync(string word)
    {
        var ended = new TaskCompletionSource<TextSearchResult>();
        EventHandler<TextSearchProgressEventArgs> onProgress = (s, e) => { if (e.IsSearchCompleted) ended.TrySetResult(e.SearchResult); };
        await OnMainAsync(() =>
        {
            if (!Viewer.ViewModel.IsSearchVisible)
                Tap("Search_Id");
            Viewer.SearchProgress += onProgress;
            var entry = Viewer.TextSearchHelper.SearchEntry!;
            entry.Text = word;
            entry.SendCompleted();
        });
        var result = await ended.Task.WaitAsync(TimeSpan.FromSeconds(15));
        await OnMainAsync(() => Viewer.SearchProgress -= onProgress);
        return result;
    }

    /// <summary>Where, in the page view's pixels, the middle of the word of the page's line (from 0) is shown.</summary>
    public Task<Point> WordPoint(int pageNumber, int lineIndex, string word) => OnMainAsync(() =>
    {
        var line = Viewer.DocumentManager!.LoadedDocument.Pages[pageNumber - 1].TextLines[lineIndex];
        var letter = line.LetterBounds[line.Text.IndexOf(word) + word.Length / 2];
        double zoom = Viewer.PdfRenderer!.DefaultZoom * Viewer.ZoomFactor;
        return new Point((letter.X + letter.Width / 2) * zoom, (letter.Y + letter.Height / 2) * zoom);
    });

    /// <summary>A touch on the page, at the point of its view, as the page's annotation layer gets it.</summary>
    public void Touch(int pageNumber, Syncfusion.Maui.Core.Internals.PointerActions action, Point point)
    {
        var layer = Viewer.DocumentManager!.Pages[pageNumber - 1].Children.OfType<AnnotationContainerExt>().Single();
        ((Syncfusion.Maui.Core.Internals.ITouchListener)layer).OnTouch(new Syncfusion.Maui.Core.Internals.PointerEventArgs(1, action, point));
    }

    /// <summary>Taps the item of the search bar with the style id.</summary>
    public void TapSearchBar(string styleId)
    {
        var toolbar = Viewer.SearchBar.Toolbar;
        var item = toolbar.ToolbarItems.Single(item => item.StyleId == styleId);
        toolbar.RaiseTouch(item, new Syncfusion.Maui.Core.Internals.PointerEventArgs(1, Syncfusion.Maui.Core.Internals.PointerActions.Released, Point.Zero));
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

    /// <summary>
    /// A PDF of letter-size pages, each with its lines of text in 24-point Helvetica, the first line's
    /// baseline 92 points from the top and each next one 40 points lower.
    /// </summary>
    public static byte[] MakeTextPdf(params string[][] pages)
    {
        var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>" };
        var kids = new List<string>();
        foreach (var lines in pages)
        {
            var content = string.Concat(lines.Select((line, index) => $"BT /F1 24 Tf 72 {700 - 40 * index} Td ({line}) Tj ET\n"));
            objects.Add($"<< /Length {content.Length} >>\nstream\n{content}endstream");
            objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents {objects.Count} 0 R >>");
            kids.Add($"{objects.Count} 0 R");
        }

        objects[1] = $"<< /Type /Pages /Kids [{string.Join(" ", kids)}] /Count {pages.Length} >>";
        return WritePdf(objects);
    }

    /// <summary>A PDF file of the objects, numbered from 1 in their order; the first is the catalog.</summary>
    public static byte[] WritePdf(List<string> objects)
    {
        var pdf = new System.Text.StringBuilder("%PDF-1.4\n");
        var offsets = new List<int>();
        for (int index = 0; index < objects.Count; index++)
        {
            offsets.Add(pdf.Length);
            pdf.Append($"{index + 1} 0 obj\n{objects[index]}\nendobj\n");
        }

        int xref = pdf.Length;
        pdf.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
        foreach (var offset in offsets)
            pdf.Append($"{offset:D10} 00000 n \n");
        pdf.Append($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
        return System.Text.Encoding.ASCII.GetBytes(pdf.ToString());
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

// Example: does the host's part for the PDF viewer (004). A small app on the host stand-in, started
// as the app starts (UIApplication.Main with an app delegate), shows one page holding a CalvaRo.
// Given a PDF (and its password, if it has one), it loads the file, prints the page count, presses
// the toolbar's next page button, prints the current page, and prints the size of that page's
// rendered image once it shows. Given a word to search for, it types it into the search bar and
// prints the number of matches. It ends when standard input ends.
// Usage: PdfViewer [<file.pdf> [<password>]] [--search <word>]
using SkiaSharp;
using Syncfusion.Maui.PdfViewer;
using UIKit;

ExampleApp.Arguments = args;
UIApplication.Main(args, null, typeof(ExampleAppDelegate));

/// <summary>The app delegate of the example: it builds the example app.</summary>
public class ExampleAppDelegate : MauiUIApplicationDelegate
{
    protected override MauiApp CreateMauiApp() => MauiApp.CreateBuilder().UseMauiApp<ExampleApp>().Build();
}

/// <summary>An app with one page that holds a PDF viewer.</summary>
public class ExampleApp : Application
{
    internal static string[] Arguments { get; set; } = [];

    static string? SearchWord => Arguments.SkipWhile(argument => argument != "--search").Skip(1).FirstOrDefault();

    static string[] Files => Arguments.TakeWhile(argument => argument != "--search").ToArray();

    public CalvaRo PdfViewer { get; }

    public ExampleApp()
    {
        // Made once the app is current: the viewer reads the app's resources.
        PdfViewer = new CalvaRo();
        if (Files.Length > 0)
        {
            Dispatcher.Dispatch(() => Open(Files[0], Files.ElementAtOrDefault(1)));
        }
    }

    protected override Window CreateWindow(IActivationState? activationState) =>
        new Window(new ContentPage { Title = "PDF viewer", Content = PdfViewer });

    void Open(string file, string? password)
    {
        PdfViewer.DocumentLoaded += (s, e) =>
        {
            Console.WriteLine($"loaded {file}: {e.PageCount} pages");
            // As a user does: the toolbar's next page button.
            var next = PdfViewer.PrimaryToolbar.GetView("Page_Down_Id")!;
            ((ToolbarStrip)next.Parent).Tap(next);
            Console.WriteLine($"page {PdfViewer.PageNumber} of {PdfViewer.PageCount}");
            PrintRenderedSize(PdfViewer.DocumentManager!.Pages[PdfViewer.PageNumber - 1]);
            if (SearchWord != null)
                Search(SearchWord);
        };
        PdfViewer.DocumentLoadFailed += (s, e) => Console.WriteLine($"not loaded: {e.Message}");
        PdfViewer.PasswordRequested += (s, e) =>
        {
            Console.WriteLine($"{file} asks for a password");
            e.Password = password;
            e.Handled = password != null;
        };
        PdfViewer.DocumentSource = File.ReadAllBytes(file);
    }

    /// <summary>As a user does: opens the search bar, types the word and presses return; prints the matches found.</summary>
    void Search(string word)
    {
        PdfViewer.SearchProgress += (s, e) =>
        {
            if (e.IsSearchCompleted)
                Console.WriteLine($"\"{word}\": {e.SearchResult.TotalMatchesCount} matches");
        };
        var search = PdfViewer.PrimaryToolbar.GetView("Search_Id")!;
        ((ToolbarStrip)search.Parent).Tap(search);
        var entry = PdfViewer.TextSearchHelper.SearchEntry!;
        entry.Text = word;
        entry.SendCompleted();
    }

    /// <summary>Once the page shows its image, prints the image's size.</summary>
    void PrintRenderedSize(PdfPageView page)
    {
        if (page.ContentView.Source is StreamImageSource source)
        {
            var stream = source.Stream(CancellationToken.None).Result;
            stream.Position = 0;
            using var codec = SKCodec.Create(new SKManagedStream(stream, false));
            Console.WriteLine($"page {page.PageNumber} rendered at {codec.Info.Width} x {codec.Info.Height} pixels");
            stream.Position = 0;
        }
        else
        {
            Dispatcher.DispatchDelayed(TimeSpan.FromMilliseconds(50), () => PrintRenderedSize(page));
        }
    }
}

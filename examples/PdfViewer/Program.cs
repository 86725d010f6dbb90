// Example: does the host's part for the PDF viewer (004). A small app on the host stand-in, started
// as the app starts (UIApplication.Main with an app delegate), shows one page holding a CalvaRo.
// Given a PDF (and its password, if it has one), it loads the file, prints the page count, presses
// the toolbar's next page button, prints the current page, and prints the size of that page's
// rendered image once it shows. It prints the document's outline and its annotations. Given a word
// to search for, it types it into the search bar and prints the number of matches. Given a form
// field's name and a value, it fills the field. Given a path to save to, it draws a rectangle on
// the first page with the annotation toolbar and saves the document there (with the filled field).
// It ends when standard input ends.
// Usage: PdfViewer [<file.pdf> [<password>]] [--search <word>] [--fill <name>=<value>] [--save <out.pdf>]
using SkiaSharp;
using Syncfusion.Maui.Core.Annotations;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.PdfViewer;
using UIKit;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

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

    static string? Option(string name) => Arguments.SkipWhile(argument => argument != name).Skip(1).FirstOrDefault();

    static string[] Files => Arguments.TakeWhile(argument => !argument.StartsWith("--")).ToArray();

    public CalvaRo PdfViewer { get; }

    public ExampleApp()
    {
        // The theme brush the viewer's colour palette rings the chosen swatch with.
        Resources["PDFAnnotationSelectedColor"] = new SolidColorBrush(Colors.DodgerBlue);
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
            PrintOutline(PdfViewer.DocumentOutline, "");
            foreach (var annotation in PdfViewer.AnnotationsLoader.Annotations)
                Console.WriteLine($"annotation on page {annotation.PageNumber}: {annotation.GetType().Name} at {annotation.Bounds}");
            // As a user does: the toolbar's next page button.
            var next = PdfViewer.PrimaryToolbar.GetView("Page_Down_Id")!;
            ((ToolbarStrip)next.Parent).Tap(next);
            Console.WriteLine($"page {PdfViewer.PageNumber} of {PdfViewer.PageCount}");
            PrintRenderedSize(PdfViewer.DocumentManager!.Pages[PdfViewer.PageNumber - 1]);
            if (Option("--search") is string word)
                Search(word);
            if (Option("--fill") is string fill)
                Fill(fill.Split('=', 2)[0], fill.Split('=', 2).ElementAtOrDefault(1) ?? "");
            if (Option("--save") is string path)
                AnnotateAndSave(path);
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

    static void PrintOutline(IEnumerable<OutlineElement> elements, string indent)
    {
        foreach (var element in elements)
        {
            Console.WriteLine($"outline: {indent}{element.Title}");
            PrintOutline(element.Children!, indent + "  ");
        }
    }

    /// <summary>Types the value into the text field of the name; prints the change.</summary>
    void Fill(string name, string value)
    {
        PdfViewer.FormFieldValueChanged += (s, e) => Console.WriteLine($"filled {e.FormField.Name}: \"{e.OldValue}\" -> \"{e.NewValue}\"");
        if (PdfViewer.FormFields.FirstOrDefault(field => field.Name == name) is TextFormField field)
            field.Value = value;
        else
            Console.WriteLine($"no text field {name}");
    }

    /// <summary>As a user does: picks the rectangle in the annotation toolbar and drags it out on the first page; then saves the document to the path.</summary>
    void AnnotateAndSave(string path)
    {
        PdfViewer.AnnotationAdded += (s, e) => Console.WriteLine($"added {e.Annotation.GetType().Name} on page {e.Annotation.PageNumber} at {e.Annotation.Bounds}");
        var annotate = PdfViewer.PrimaryToolbar.GetView("Annotation_Id")!;
        ((ToolbarStrip)annotate.Parent).Tap(annotate);
        PdfViewer.AnnotationToolbar.Tap("Rectangle");
        // The drawing canvas on top of the first page's annotation layer, in the page view's pixels.
        var layer = PdfViewer.DocumentManager!.Pages[0].Children.OfType<AnnotationContainerExt>().Single();
        var canvas = (ITouchListener)layer.Children.OfType<AnnotationCanvas>().Last(view => !view.InputTransparent);
        double scale = PdfViewer.PdfRenderer!.DefaultZoom * PdfViewer.ZoomFactor;
        canvas.OnTouch(new PointerEventArgs(1, PointerActions.Pressed, new Point(100 * scale, 400 * scale)));
        canvas.OnTouch(new PointerEventArgs(1, PointerActions.Moved, new Point(200 * scale, 450 * scale)));
        canvas.OnTouch(new PointerEventArgs(1, PointerActions.Released, new Point(300 * scale, 500 * scale)));
        ((ToolbarStrip)annotate.Parent).Tap(annotate);
        using (var file = File.Create(path))
            PdfViewer.SaveDocument(file);
        Console.WriteLine($"saved {path}");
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

// Example: does the host's part for the PDF viewer (004). A small app on the host stand-in, started
// as the app starts (UIApplication.Main with an app delegate), shows one page holding a CalvaRo.
// Given a PDF (and its password, if it has one), it loads the file and prints what the viewer
// reports. It ends when standard input ends.
// Usage: PdfViewer [<file.pdf> [<password>]]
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

    public CalvaRo PdfViewer { get; } = new CalvaRo();

    public ExampleApp()
    {
        if (Arguments.Length > 0)
        {
            Dispatcher.Dispatch(() => Open(Arguments[0], Arguments.ElementAtOrDefault(1)));
        }
    }

    protected override Window CreateWindow(IActivationState? activationState) =>
        new Window(new ContentPage { Title = "PDF viewer", Content = PdfViewer });

    void Open(string file, string? password)
    {
        PdfViewer.DocumentLoaded += (s, e) => Console.WriteLine($"loaded {file}: {e.PageCount} pages");
        PdfViewer.DocumentLoadFailed += (s, e) => Console.WriteLine($"not loaded: {e.Message}");
        PdfViewer.PasswordRequested += (s, e) =>
        {
            Console.WriteLine($"{file} asks for a password");
            e.Password = password;
            e.Handled = password != null;
        };
        PdfViewer.DocumentSource = File.ReadAllBytes(file);
    }
}

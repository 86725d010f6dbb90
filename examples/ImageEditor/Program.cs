// Example: does the host's part for the image editor (005). A small app on the host stand-in, started
// as the app starts (UIApplication.Main with an app delegate), shows one page holding an
// SfImageEditor. Given an image and an output path, it loads the image, rotates it, crops the middle
// of it, applies an effect, adds a rectangle and a text, saves it (PNG, JPEG or PDF by the output's
// extension) and prints the saved file's size. It ends when standard input ends.
// Usage: ImageEditor [<image> <out.png|out.jpeg|out.pdf>]
using SkiaSharp;
using Syncfusion.Maui.ImageEditor;
using UIKit;

ExampleApp.Arguments = args;
UIApplication.Main(args, null, typeof(ExampleAppDelegate));

/// <summary>The app delegate of the example: it builds the example app.</summary>
public class ExampleAppDelegate : MauiUIApplicationDelegate
{
    protected override MauiApp CreateMauiApp() => MauiApp.CreateBuilder().UseMauiApp<ExampleApp>().Build();
}

/// <summary>An app with one page that holds an image editor.</summary>
public class ExampleApp : Application
{
    internal static string[] Arguments { get; set; } = [];

    public SfImageEditor Editor { get; } = new SfImageEditor();

    public ExampleApp()
    {
        if (Arguments.Length == 2)
        {
            Dispatcher.Dispatch(() => Edit(Arguments[0], Arguments[1]));
        }
    }

    protected override Window CreateWindow(IActivationState? activationState) =>
        new Window(new ContentPage { Title = "Image editor", Content = Editor });

    void Edit(string image, string output)
    {
        SKImageInfo info;
        using (SKCodec codec = SKCodec.Create(image))
            info = codec.Info;
        Console.WriteLine($"{image}: {info.Width} x {info.Height} pixels");
        Editor.ImageLoaded += (s, e) => Console.WriteLine("loaded");
        Editor.Source = ImageSource.FromFile(image);
        Dispatcher.Dispatch(() =>
        {
            // Turned a quarter, the image is as wide as it was high.
            Editor.Rotate();
            Editor.Crop(new Rect(info.Height / 4, info.Width / 4, info.Height / 2, info.Width / 2));
            Editor.SaveEdits();
            Editor.ImageEffect(ImageEffect.Brightness, 20);
            // A yellow frame round the middle of the cropped image, and a white caption over its top.
            int width = info.Height / 2, height = info.Width / 2;
            Editor.AddShape(AnnotationShape.Rectangle, new ImageEditorShapeSettings { Color = Colors.Yellow, StrokeThickness = 4, Opacity = 1, Bounds = new Rect(width / 4, height / 4, width / 2, height / 2) });
            Editor.AddText("Edited", new ImageEditorTextSettings { Opacity = 1, Bounds = new Rect(0, 0, width, height / 5), TextStyle = new ImageEditorTextStyle { TextColor = Colors.White, FontSize = 96 } });
        });
        Dispatcher.Dispatch(() =>
        {
            Editor.ImageSaved += (s, e) => Console.WriteLine(Describe(e.Location));
            string extension = Path.GetExtension(output).TrimStart('.');
            ImageFileType fileType = extension == "pdf" ? ImageFileType.Pdf : extension == "png" ? ImageFileType.Png : ImageFileType.Jpeg;
            Editor.Save(fileType, Path.ChangeExtension(output, null), Path.GetFileName(output));
        });
    }

    static string Describe(string path)
    {
        if (Path.GetExtension(path) == ".pdf")
            return $"saved {path}: {new FileInfo(path).Length} bytes of PDF";
        using SKCodec codec = SKCodec.Create(path);
        return $"saved {path}: {codec.Info.Width} x {codec.Info.Height} pixels";
    }
}

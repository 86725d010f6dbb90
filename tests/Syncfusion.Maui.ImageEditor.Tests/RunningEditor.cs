using HostedPrograms;
using SkiaSharp;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Syncfusion.Maui.ImageEditor.Tests;

/// <summary>The example app, its page holding an editor, started as HostedProgram starts a program.</summary>
sealed class RunningEditor : HostedProgram
{
    RunningEditor() : base(typeof(ExampleApp).Assembly, null)
    {
    }

    public SfImageEditor Editor => ((ExampleApp)Application.Current).Editor;

    /// <summary>Starts the app and waits until its page, with the editor, is shown.</summary>
    public static async Task<RunningEditor> StartAsync()
    {
        var app = new RunningEditor();
        await app.WaitForAsync(() => Application.Current is ExampleApp { Editor.Handler: not null });
        return app;
    }

    /// <summary>Starts the app and loads an image into its editor.</summary>
    public static async Task<RunningEditor> StartAsync(byte[] image)
    {
        var app = await StartAsync();
        await app.OnMainAsync(() => app.Editor.Source = ImageSource.FromStream(() => new MemoryStream(image)));
        return app;
    }

    /// <summary>Saves the editor's image to a new file and waits for ImageSaved; gives the file.</summary>
    public async Task<string> SaveAsync(ImageFileType fileType = ImageFileType.Png, Size? size = null)
    {
        var saved = new TaskCompletionSource<string>();
        string path = Path.Combine(Directory.CreateTempSubdirectory("saved-").FullName, "edited");
        await OnMainAsync(() =>
        {
            Editor.ImageSaved += (s, e) => saved.TrySetResult(e.Location);
            Editor.Save(fileType, path, "edited", size);
        });
        return await saved.Task.WaitAsync(TimeSpan.FromSeconds(15));
    }

    /// <summary>The layer of the editor's annotations, once the image is shown.</summary>
    public AnnotationsLayout Annotations => Editor.GetVisualTreeDescendants().OfType<AnnotationsLayout>().Single();

    /// <summary>Where a point of the image's pixels is shown on the annotation layer.</summary>
    public Point Shown(double x, double y)
    {
        var frame = Annotations.ImageFrame;
        var size = Annotations.ImageSize;
        return new Point(frame.X + x * frame.Width / size.Width, frame.Y + y * frame.Height / size.Height);
    }

    /// <summary>Presses at the first point, moves through the others and lets go at the last (image pixels).</summary>
    public void Drag(params (double X, double Y)[] points)
    {
        var layer = (Syncfusion.Maui.Core.Internals.ITouchListener)Annotations;
        for (int index = 0; index < points.Length; index++)
        {
            var action = index == 0 ? Syncfusion.Maui.Core.Internals.PointerActions.Pressed : Syncfusion.Maui.Core.Internals.PointerActions.Moved;
            layer.OnTouch(new Syncfusion.Maui.Core.Internals.PointerEventArgs(1, action, Shown(points[index].X, points[index].Y)));
        }
        var last = points[^1];
        layer.OnTouch(new Syncfusion.Maui.Core.Internals.PointerEventArgs(1, Syncfusion.Maui.Core.Internals.PointerActions.Released, Shown(last.X, last.Y)));
    }

    /// <summary>A PNG of the size whose pixels the function colours.</summary>
    public static byte[] MakePng(int width, int height, Func<int, int, SKColor> color)
    {
        using var bitmap = new SKBitmap(width, height);
        for (int y = 0; y < height; y++)
            for (int x = 0; x < width; x++)
                bitmap.SetPixel(x, y, color(x, y));
        return bitmap.Encode(SKEncodedImageFormat.Png, 100).ToArray();
    }

    public static SKBitmap Decode(string path) => SKBitmap.Decode(path) ?? throw new InvalidDataException("not an image: " + path);
}

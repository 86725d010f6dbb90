using SkiaSharp;
using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.ImageEditor.Tests;

public class ToolbarTests
{
    static readonly byte[] Photo = RunningEditor.MakePng(40, 20, (x, y) => x < 20 ? SKColors.Red : SKColors.Blue);

    // Starts the app with the toolbars the settings describe, generated from the editor's actions.
    static async Task<RunningEditor> StartWithToolbarsAsync()
    {
        var app = await RunningEditor.StartAsync(Photo);
        await app.OnMainAsync(() =>
        {
            app.Editor.AutoGenerateToolbarItems = true;
            app.Editor.ToolbarSettings = new ImageEditorToolbarSettings();
        });
        return app;
    }

    // The first item of the name, or the one in the sub toolbars of the parent item.
    static ImageEditorToolbarItem Find(RunningEditor app, string name, string parent = null) =>
        (parent != null ? Find(app, parent).SubToolbars.SelectMany(sub => sub.GetToolbarItems()) : app.Editor.Toolbars.SelectMany(toolbar => toolbar.GetToolbarItems())
            .SelectMany(item => (item.SubToolbars ?? []).SelectMany(sub => sub.GetToolbarItems()).Prepend(item))
            .Concat(app.Editor.ToolbarSettings.FooterToolbarItems)).First(item => item.Name == name);

    // Taps the item's view, as the user chooses it.
    static void Choose(RunningEditor app, string name, string parent = null) =>
        Find(app, name, parent).ToolbarItem!.GestureRecognizers.OfType<TapGestureRecognizer>().Single().Command.Execute(null);

    /// <summary>
    /// Find with a parent searches only that item's sub toolbars, which tells Shapes' Rectangle
    /// from Crop's. Without one it returns the first match among top items, their sub items, then
    /// the footer.
    /// </summary>
    [Fact]
    public async Task Choosing_an_item_raises_ToolbarItemSelected_and_runs_it_unless_cancelled()
    {
        using var app = await StartWithToolbarsAsync();
        var chosen = new List<string>();
        bool cancel = true;
        await app.OnMainAsync(() =>
        {
            app.Editor.ToolbarItemSelected += (s, e) => { chosen.Add(e.ToolbarItem == Find(app, "Rectangle", "Shapes") ? "Shapes Rectangle" : e.ToolbarItem.Name!); e.Cancel = cancel; };
            Choose(app, "Rotate");
        });
        // The first Rotate was cancelled, so the width stays 40.
        using (var unturned = RunningEditor.Decode(await app.SaveAsync()))
            Assert.Equal(40, unturned.Width);

        cancel = false;
        await app.OnMainAsync(() =>
        {
            Choose(app, "Rotate");
            Choose(app, "FlipVertical");
            Choose(app, "Effects");
            Choose(app, "BlackAndWhite");
            Choose(app, "Shapes");
            Choose(app, "Circle");
            // A Rectangle under Shapes adds an annotation and opens no crop frame.
            Choose(app, "Rectangle", "Shapes");
            Assert.Empty(app.Editor.Renderer.Layout.Children.OfType<CropLayer>());
            Choose(app, "Text");
        });
        using (var edited = RunningEditor.Decode(await app.SaveAsync()))
        {
            Assert.Equal((20, 40), (edited.Width, edited.Height));
            // After the turn and vertical flip, 1,38 comes from 1,1 of the turned image, which is
            // original x 1, red, now grey.
            var corner = edited.GetPixel(1, 38);
            Assert.True(corner.Red == corner.Blue && corner.Red < 120, $"grey from red: {corner}");
        }
        Assert.Equal(["Rotate", "Rotate", "FlipVertical", "Effects", "BlackAndWhite", "Shapes", "Circle", "Shapes Rectangle", "Text"], chosen);
        // Only Circle, Rectangle and Text add annotations; choosing Shapes itself adds none.
        Assert.Equal([AnnotationShape.Circle, AnnotationShape.Rectangle, AnnotationShape.Text], await app.OnMainAsync(() => app.Annotations.AnnotationCollection.Select(a => a.AnnotationType).ToList()));
        Assert.True(await app.OnMainAsync(() => Find(app, "Undo").IsEnabled));

        await app.OnMainAsync(() =>
        {
            Choose(app, "Reset");
            Choose(app, "Crop");
            Choose(app, "Rectangle", "Crop");
            Assert.Single(app.Editor.Renderer.Layout.Children.OfType<CropLayer>());
            // Reset already undid the turn, so cancelling the crop leaves the image at 40 x 20.
            Choose(app, "Cancel");
        });
        using var reset = RunningEditor.Decode(await app.SaveAsync());
        Assert.Equal((40, 20), (reset.Width, reset.Height));
    }

    [Fact]
    public async Task Browse_and_Save_ask_the_host_for_a_location()
    {
        using var app = await StartWithToolbarsAsync();
        string folder = Directory.CreateTempSubdirectory("picked-").FullName;
        string other = Path.Combine(folder, "other.png");
        File.WriteAllBytes(other, RunningEditor.MakePng(10, 30, (x, y) => SKColors.Lime));
        bool browsed = false;
        var saved = new TaskCompletionSource<string>();
        await app.OnMainAsync(() =>
        {
            app.Editor.BrowseImage += (s, e) => browsed = true;
            app.Editor.ImageSaved += (s, e) => saved.TrySetResult(e.Location);
            Choose(app, "Browse");
        });
        // The host's picker is answered from outside the main thread once Browse has asked.
        app.Answer(other);
        await app.WaitForAsync(() => browsed && app.Editor.Source is FileImageSource);

        await app.OnMainAsync(() => Choose(app, "Save"));
        app.Answer(folder);
        // TrySetResult tolerates repeated ImageSaved events; the wait is capped so a missing save
        // fails the test instead of hanging it.
        await saved.Task.WaitAsync(TimeSpan.FromSeconds(15));

        // The saved file is ImageEditor.png in the picked folder, and its 10 x 30 size proves the
        // browsed image replaced the photo.
        using var picked = RunningEditor.Decode(Path.Combine(folder, "ImageEditor.png"));
        Assert.Equal((10, 30), (picked.Width, picked.Height));
        Assert.Contains("[picker]", app.Output);
    }

    [Fact]
    public async Task SetToolbarItemVisibility_hides_and_shows_an_item_and_refuses_an_unknown_name()
    {
        using var app = await StartWithToolbarsAsync();

        await app.OnMainAsync(() => app.Editor.SetToolbarItemVisibility("Rotate", false));
        Assert.False(await app.OnMainAsync(() => Find(app, "Rotate").View!.IsVisible));
        // Leaving out the visibility argument shows the item again.
        await app.OnMainAsync(() => app.Editor.SetToolbarItemVisibility("Rotate"));
        Assert.True(await app.OnMainAsync(() => Find(app, "Rotate").View!.IsVisible));
        // Footer items are reached by name as well.
        await app.OnMainAsync(() => app.Editor.SetToolbarItemVisibility("Done", false));
        Assert.False(await app.OnMainAsync(() => app.Editor.ToolbarSettings.FooterToolbarItems.Single(item => item.Name == "Done").View!.IsVisible));
        await app.OnMainAsync(() => Assert.Throws<ArgumentException>("name", () => app.Editor.SetToolbarItemVisibility("Nothing", false)));
    }
}

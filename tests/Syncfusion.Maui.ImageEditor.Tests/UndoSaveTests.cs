using System.ComponentModel;
using SkiaSharp;
using Syncfusion.Maui.ImageEditor;

namespace Syncfusion.Maui.ImageEditor.Tests;

public class UndoSaveTests
{
    /// <summary>
    /// 40 x 20: a 4 x 4 lime corner, red up to x 20, blue after. No rotation or flip of it looks
    /// the same, so each edit changes the pixels.
    /// </summary>
    static readonly byte[] Photo = RunningEditor.MakePng(40, 20, (x, y) =>
        x < 4 && y < 4 ? SKColors.Lime : x < 20 ? SKColors.Red : SKColors.Blue);

    // The saved image's size and pixels.
    static async Task<(int, int, string)> SnapshotAsync(RunningEditor app)
    {
        using var image = RunningEditor.Decode(await app.SaveAsync());
        // Pixels are kept as well as the size, so a flip that keeps the size still gives a new
        // state.
        return (image.Width, image.Height, Convert.ToHexString(image.Bytes));
    }

    [Fact]
    public async Task Each_edit_is_undone_and_redone_in_order()
    {
        using var app = await RunningEditor.StartAsync(Photo);
        var states = new List<(int, int, string)> { await SnapshotAsync(app) };
        // The crop and SaveEdits run as one edit, so one undo is expected to cover both.
        Action[] edits =
        [
            () => app.Editor.Rotate(),
            () => app.Editor.Flip(ImageFlipDirection.Horizontal),
            () => { app.Editor.Crop(new Rect(0, 5, 20, 30)); app.Editor.SaveEdits(); },
            () => app.Editor.ImageEffect(ImageEffect.BlackAndWhite),
        ];
        foreach (var edit in edits)
        {
            await app.OnMainAsync(edit);
            states.Add(await SnapshotAsync(app));
        }
        // Every edit must give a new image, else an undo that did nothing would still pass.
        Assert.Equal(states.Count, states.Distinct().Count());

        // Five states, four undos: from state 3 back to the loaded one.
        for (int step = states.Count - 2; step >= 0; step--)
        {
            await app.OnMainAsync(() => app.Editor.Undo());
            Assert.Equal(states[step], await SnapshotAsync(app));
        }
        for (int step = 1; step < states.Count; step++)
        {
            await app.OnMainAsync(() => app.Editor.Redo());
            Assert.Equal(states[step], await SnapshotAsync(app));
        }
    }

    [Fact]
    public async Task Reset_returns_to_the_loaded_image_unless_BeginReset_cancels_it()
    {
        using var app = await RunningEditor.StartAsync(Photo);
        var loaded = await SnapshotAsync(app);
        await app.OnMainAsync(() => app.Editor.Rotate());
        Assert.True(await app.OnMainAsync(() => app.Editor.IsImageEdited && app.Editor.HasUnsavedEdits));
        var rotated = await SnapshotAsync(app);
        // SnapshotAsync saved the rotation, which clears HasUnsavedEdits.
        Assert.False(await app.OnMainAsync(() => app.Editor.HasUnsavedEdits));

        bool cancel = true;
        await app.OnMainAsync(() =>
        {
            // The handler reads the local, so setting it false later lets the same handler pass
            // the next Reset.
            app.Editor.BeginReset += (s, e) => e.Cancel = cancel;
            app.Editor.Reset();
        });
        Assert.Equal(rotated, await SnapshotAsync(app));

        cancel = false;
        await app.OnMainAsync(() => app.Editor.Reset());
        Assert.Equal(loaded, await SnapshotAsync(app));
        Assert.False(await app.OnMainAsync(() => app.Editor.IsImageEdited));
        // After Reset, Undo brings nothing back.
        await app.OnMainAsync(() => app.Editor.Undo());
        Assert.Equal(loaded, await SnapshotAsync(app));
    }

    [Fact]
    public async Task Save_writes_the_file_type_at_the_size_asked_and_says_where_it_went()
    {
        using var app = await RunningEditor.StartAsync(Photo);

        // Half size: the 4 x 4 lime corner becomes 2 x 2, so the pixel at 0, 0 stays lime.
        string png = await app.SaveAsync(ImageFileType.Png, new Size(20, 10));
        string jpeg = await app.SaveAsync(ImageFileType.Jpeg);
        string pdf = await app.SaveAsync(ImageFileType.Pdf);

        Assert.EndsWith("edited.png", png);
        using (var half = RunningEditor.Decode(png))
        {
            Assert.Equal((20, 10), (half.Width, half.Height));
            Assert.Equal(SKColors.Lime, half.GetPixel(0, 0));
        }
        using (var codec = SKCodec.Create(jpeg))
            Assert.Equal((SKEncodedImageFormat.Jpeg, 40, 20), (codec.EncodedFormat, codec.Info.Width, codec.Info.Height));
        string document = File.ReadAllText(pdf);
        Assert.StartsWith("%PDF", document);
        // The page is the image's size in pixels, 40 x 20.
        Assert.Contains("/MediaBox [0 0 40 20]", document);
    }

    [Fact]
    public async Task An_ImageSaving_handler_takes_the_stream_and_cancels_the_file()
    {
        using var app = await RunningEditor.StartAsync(Photo);
        SKBitmap? taken = null;
        bool saved = false;
        string path = Path.Combine(Directory.CreateTempSubdirectory("saved-").FullName, "edited");
        await app.OnMainAsync(() =>
        {
            app.Editor.Rotate();
            app.Editor.ImageSaving += (s, e) =>
            {
                taken = SKBitmap.Decode(e.ImageStream);
                e.Cancel = true;
            };
            app.Editor.ImageSaved += (s, e) => saved = true;
            app.Editor.Save(ImageFileType.Png, path, "edited");
        });
        // The handler may run after Save returns, so wait for it.
        await app.WaitForAsync(() => taken != null);

        // 20 x 40 is the rotated photo, so the stream holds the edits.
        Assert.Equal((20, 40), (taken!.Width, taken.Height));
        Assert.False(File.Exists(path + ".png"));
        Assert.False(saved);
    }
}

using SkiaSharp;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.ImageEditor;

namespace Syncfusion.Maui.ImageEditor.Tests;

public class EditTests
{
    // 40 x 20: the left half red, the right half blue, with a green 4 x 4 square in the top left corner.
    static readonly byte[] Photo = RunningEditor.MakePng(40, 20, (x, y) =>
        x < 4 && y < 4 ? SKColors.Lime : x < 20 ? SKColors.Red : SKColors.Blue);

    [Fact]
    public async Task Setting_a_file_or_a_stream_source_loads_the_image_and_raises_ImageLoaded()
    {
        using var app = await RunningEditor.StartAsync();
        string file = Path.Combine(Directory.CreateTempSubdirectory("photo-").FullName, "photo.png");
        File.WriteAllBytes(file, Photo);
        int loaded = 0;
        await app.OnMainAsync(() =>
        {
            app.Editor.ImageLoaded += (s, e) => loaded++;
            app.Editor.Source = ImageSource.FromFile(file);
        });
        Assert.Equal(1, loaded);

        await app.OnMainAsync(() => app.Editor.Source = ImageSource.FromStream(() => new MemoryStream(RunningEditor.MakePng(10, 30, (x, y) => SKColors.White))));
        using var saved = RunningEditor.Decode(await app.SaveAsync());

        Assert.Equal(2, loaded);
        Assert.Equal((10, 30), (saved.Width, saved.Height));
        // Loading a new source alone does not count as an edit.
        Assert.False(await app.OnMainAsync(() => app.Editor.IsImageEdited));
    }

    [Fact]
    public async Task Rotate_turns_the_image_a_quarter_clockwise_and_Flip_mirrors_it()
    {
        using var app = await RunningEditor.StartAsync(Photo);

        await app.OnMainAsync(() => app.Editor.Rotate());
        using (var rotated = RunningEditor.Decode(await app.SaveAsync()))
        {
            Assert.Equal((20, 40), (rotated.Width, rotated.Height));
            // A clockwise quarter turn maps x,y to 19 - y,x, so the green square at x and y below
            // 4 moves to x 16 to 19, y 0 to 3. Blue, from x 20 and up, lands at y 20 and down.
            Assert.Equal(SKColors.Lime, rotated.GetPixel(18, 1));
            Assert.Equal(SKColors.Blue, rotated.GetPixel(10, 30));
        }

        // On the turned 20 x 40 image, x becomes 19 - x, moving 18,1 to 1,1. The vertical flip
        // then maps y to 39 - y, so green reaches 1,38 and blue rises to y below 20.
        await app.OnMainAsync(() => app.Editor.Flip(ImageFlipDirection.Horizontal));
        using (var mirrored = RunningEditor.Decode(await app.SaveAsync()))
            Assert.Equal(SKColors.Lime, mirrored.GetPixel(1, 1));

        await app.OnMainAsync(() => app.Editor.Flip(ImageFlipDirection.Vertical));
        using var flipped = RunningEditor.Decode(await app.SaveAsync());
        Assert.Equal(SKColors.Lime, flipped.GetPixel(1, 38));
        Assert.Equal(SKColors.Blue, flipped.GetPixel(10, 5));
    }

    [Fact]
    public async Task SaveEdits_applies_the_crop_frame_and_CancelEdits_leaves_the_image()
    {
        using var app = await RunningEditor.StartAsync(Photo);

        await app.OnMainAsync(() => app.Editor.Crop(new Rect(2, 2, 20, 10)));
        await app.OnMainAsync(() => app.Editor.CancelEdits());
        using (var uncropped = RunningEditor.Decode(await app.SaveAsync()))
            Assert.Equal((40, 20), (uncropped.Width, uncropped.Height));

        await app.OnMainAsync(() => app.Editor.Crop(new Rect(2, 2, 20, 10)));
        await app.OnMainAsync(() => app.Editor.SaveEdits());
        using var cropped = RunningEditor.Decode(await app.SaveAsync());

        Assert.Equal((20, 10), (cropped.Width, cropped.Height));
        // The crop is in image pixels: 0,0 comes from 2,2, inside the green square, and 19,9 from
        // 21,11 on the blue side.
        Assert.Equal(SKColors.Lime, cropped.GetPixel(0, 0));
        Assert.Equal(SKColors.Blue, cropped.GetPixel(19, 9));
    }

    [Fact]
    public async Task An_ellipse_crop_leaves_its_corners_clear()
    {
        using var app = await RunningEditor.StartAsync(Photo);

        await app.OnMainAsync(() =>
        {
            app.Editor.Crop(new Rect(10, 0, 20, 20), isEllipse: true);
            app.Editor.SaveEdits();
        });
        using var cropped = RunningEditor.Decode(await app.SaveAsync());

        Assert.Equal((20, 20), (cropped.Width, cropped.Height));
        // A pixel outside the ellipse is left transparent, not filled.
        Assert.Equal(0, cropped.GetPixel(0, 0).Alpha);
        // The crop spans x 10 to 30, so 5 maps to red at x 15 and 15 maps to blue at x 25.
        Assert.Equal(SKColors.Red, cropped.GetPixel(5, 10));
        Assert.Equal(SKColors.Blue, cropped.GetPixel(15, 10));
    }

    [Fact]
    public async Task A_crop_ratio_frames_the_largest_centred_part_of_that_ratio()
    {
        using var app = await RunningEditor.StartAsync(Photo);

        await app.OnMainAsync(() =>
        {
            app.Editor.Crop(1, 1);
            app.Editor.SaveEdits();
        });
        using var square = RunningEditor.Decode(await app.SaveAsync());

        Assert.Equal((20, 20), (square.Width, square.Height));
        // The largest 1:1 part of 40 x 20 is 20 x 20 at x 10 to 30, so the red-blue boundary at x
        // 20 falls exactly between columns 9 and 10.
        Assert.Equal(SKColors.Red, square.GetPixel(9, 10));
        Assert.Equal(SKColors.Blue, square.GetPixel(10, 10));
        await app.OnMainAsync(() =>
        {
            // A zero or negative ratio is refused, naming the offending argument.
            Assert.Throws<ArgumentOutOfRangeException>("xRatio", () => app.Editor.Crop(0, 1));
            Assert.Throws<ArgumentOutOfRangeException>("yRatio", () => app.Editor.Crop(1, -2));
        });
    }

    /// <summary>
    /// Moving the corner in by half the width and 0.6 of the height leaves 20 x 8 for a free frame,
    /// while Rectangle keeps 2:1 and gives 20 x 10.
    /// </summary>
    [Theory]
    [InlineData(ImageCropType.Free, 8)]
    [InlineData(ImageCropType.Rectangle, 10)]
    public async Task Dragging_a_corner_of_the_crop_frame_resizes_it_within_its_type(ImageCropType cropType, int expectedHeight)
    {
        using var app = await RunningEditor.StartAsync(Photo);

        await app.OnMainAsync(() => app.Editor.Crop(cropType));
        await app.OnMainAsync(() =>
        {
            var frame = app.Editor.Renderer.Layout.Children.OfType<CropLayer>().Single();
            var shown = frame.CroppedAreaRect;
            // CroppedAreaRect is in view coordinates, where the image is shown larger than its 40
            // pixels.
            Assert.True(shown.Width > 40, "the frame covers the image as it is shown");
            // The bottom right corner to the middle, then up a little more: a free frame follows, a Rectangle keeps 2:1.
            Point corner = new Point(shown.Right, shown.Bottom), to = corner - new Size(shown.Width / 2, shown.Height * 0.6);
            // Press, move and release in that order, all with one pointer id, form one drag.
            foreach (var (action, at) in new[] { (PointerActions.Pressed, corner), (PointerActions.Moved, to), (PointerActions.Released, to) })
                ((ITouchListener)frame).OnTouch(new Syncfusion.Maui.Core.Internals.PointerEventArgs(1, action, at));
            app.Editor.SaveEdits();
        });
        using var cropped = RunningEditor.Decode(await app.SaveAsync());

        Assert.Equal((20, expectedHeight), (cropped.Width, cropped.Height));
    }

    [Theory]
    [InlineData(ImageEffect.Brightness, 50)]
    [InlineData(ImageEffect.Contrast, 50)]
    [InlineData(ImageEffect.Saturation, -100)]
    [InlineData(ImageEffect.Hue, 50)]
    [InlineData(ImageEffect.WarmthFilter, 0)]
    [InlineData(ImageEffect.CoolFilter, 0)]
    [InlineData(ImageEffect.BlackAndWhite, 0)]
    [InlineData(ImageEffect.Vintage, 0)]
    [InlineData(ImageEffect.Polaroid, 0)]
    [InlineData(ImageEffect.Blur, 20)]
    public async Task Each_effect_changes_the_pixels_as_its_name_says(ImageEffect effect, double value)
    {
        // An orange left half and a grey right half.
        SKColor orange = new SKColor(200, 120, 60), grey = new SKColor(128, 128, 128);
        using var app = await RunningEditor.StartAsync(RunningEditor.MakePng(40, 20, (x, y) => x < 20 ? orange : grey));

        await app.OnMainAsync(() => app.Editor.ImageEffect(effect, value));
        using var image = RunningEditor.Decode(await app.SaveAsync());
        SKColor left = image.GetPixel(5, 10), right = image.GetPixel(35, 10);

        // For Blur only column 19, beside the orange-grey boundary, may mix; x 5 must stay orange
        // at this value.
        Func<bool> changed = effect switch
        {
            ImageEffect.Brightness => () => left.Red > orange.Red && right.Red > grey.Red,
            ImageEffect.Contrast => () => left.Red > orange.Red && left.Blue < orange.Blue,
            ImageEffect.Saturation or ImageEffect.BlackAndWhite => () => Math.Abs(left.Red - left.Blue) <= 2 && left.Red != orange.Red,
            ImageEffect.Hue => () => left.Red < orange.Red && left.Green > left.Red,
            ImageEffect.WarmthFilter => () => left.Red - left.Blue > orange.Red - orange.Blue && right.Red > right.Blue,
            ImageEffect.CoolFilter => () => right.Blue > right.Red && left.Blue > orange.Blue,
            ImageEffect.Vintage => () => right.Red > right.Green && right.Green > right.Blue,
            ImageEffect.Polaroid => () => left != orange && right.Red != right.Blue,
            _ => () => image.GetPixel(19, 10) != orange && image.GetPixel(19, 10) != grey && left == orange,
        };
        Assert.True(changed(), $"{effect}: left {left}, right {right}");
    }
}

using SkiaSharp;

namespace Syncfusion.Maui.ImageEditor.Tests;

public class AnnotationTests
{
    // 400 x 200 white; annotations are asked for in its pixels.
    static readonly byte[] White = RunningEditor.MakePng(400, 200, (x, y) => SKColors.White);

    /// <summary>
    /// Default bounds span x 100 to 300 and y 50 to 150, centred on 200,100. A stroke of 12 reaches
    /// about 6 pixels either side of an edge, and the test points below rely on that.
    /// </summary>
    static ImageEditorShapeSettings Red(bool filled = false, Rect? bounds = null) =>
        new() { Color = Colors.Red, StrokeThickness = 12, IsFilled = filled, Opacity = 1, Bounds = bounds ?? new Rect(100, 50, 200, 100) };

    /// <summary>
    /// Loose thresholds, so pixels softened at a stroke's edge still count as red.
    /// </summary>
    static bool IsRed(SKColor color) => color.Red > 200 && color.Green < 60 && color.Blue < 60;

    static Point ParsePoint(string text) => new(double.Parse(text.Split(',')[0]), double.Parse(text.Split(',')[1]));

    static async Task<SKBitmap> SavedAsync(RunningEditor app) => RunningEditor.Decode(await app.SaveAsync());

    /// <summary>
    /// On the unfilled rectangle, 200,52 lies on the top edge at y 50 and its centre stays white.
    /// On the circle, 103,53 is a corner of the bounds outside the ellipse. For the line from
    /// 100,50 to 300,150, 292,138 is about 7.2 pixels off the path (past half the stroke), so only
    /// an arrowhead makes it red. 108,62 is the same distance off at the start, where only a double
    /// arrow has a head. 150,100 is on the polygon's closing edge from 200,150 to 100,50, which a
    /// polyline leaves open.
    /// </summary>
    [Theory]
    [InlineData(AnnotationShape.Rectangle, true, "200,100", "")]
    [InlineData(AnnotationShape.Rectangle, false, "200,52", "200,100")]
    [InlineData(AnnotationShape.Circle, true, "200,100", "103,53")]
    [InlineData(AnnotationShape.Line, false, "200,100", "292,138")]
    [InlineData(AnnotationShape.Arrow, false, "200,100;292,138", "108,62")]
    [InlineData(AnnotationShape.DoubleArrow, false, "292,138;108,62", "")]
    [InlineData(AnnotationShape.Polygon, true, "200,80;150,100", "")]
    [InlineData(AnnotationShape.Polyline, false, "250,100", "150,100")]
    public async Task Each_shape_is_drawn_into_the_saved_pixels(AnnotationShape shape, bool filled, string red, string white)
    {
        using var app = await RunningEditor.StartAsync(White);
        var settings = Red(filled);
        // These two shapes take their corners from Points, not from Bounds.
        if (shape is AnnotationShape.Polygon or AnnotationShape.Polyline)
            settings.Points = new PointCollection { new(100, 50), new(300, 50), new(200, 150) };

        await app.OnMainAsync(() => app.Editor.AddShape(shape, settings));
        using var image = await SavedAsync(app);

        foreach (var point in red.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(ParsePoint))
            Assert.True(IsRed(image.GetPixel((int)point.X, (int)point.Y)), $"{shape}: red at {point}");
        foreach (var point in white.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(ParsePoint))
            Assert.Equal(SKColors.White, image.GetPixel((int)point.X, (int)point.Y));
    }

    [Fact]
    public async Task A_dotted_line_leaves_gaps_and_a_pen_follows_the_pointer()
    {
        using var app = await RunningEditor.StartAsync(White);

        await app.OnMainAsync(() =>
        {
            // Zero height makes the dotted shape a horizontal line at y 20, from x 20 to 380.
            app.Editor.AddShape(AnnotationShape.Dotted, Red(bounds: new Rect(20, 20, 360, 0)));
            app.Editor.AddShape(AnnotationShape.Pen, Red());
            app.Drag((50, 150), (150, 150), (150, 190));
        });
        using var image = await SavedAsync(app);

        // Skips 10 pixels at each end so the line's caps can't decide the result; a dotted line
        // needs both red and white samples.
        var dotted = Enumerable.Range(30, 340).Select(x => IsRed(image.GetPixel(x, 20))).ToList();
        Assert.Contains(true, dotted);
        Assert.Contains(false, dotted);
        Assert.True(IsRed(image.GetPixel(100, 150)) && IsRed(image.GetPixel(150, 170)));
        // 100,170 lies on the straight line from the first point 50,150 to the last point 150,190,
        // so white there shows the pen kept the corner at 150,150.
        Assert.Equal(SKColors.White, image.GetPixel(100, 170));
    }

    [Fact]
    public async Task Text_is_drawn_with_its_style_and_edited_in_place_where_editable()
    {
        using var app = await RunningEditor.StartAsync(White);
        var settings = new ImageEditorTextSettings
        {
            Bounds = new Rect(0, 0, 400, 100), Opacity = 1, TextAlignment = TextAlignment.Start,
            Background = new SolidColorBrush(Colors.Yellow),
            TextStyle = new ImageEditorTextStyle { TextColor = Colors.Blue, FontSize = 150, FontAttributes = FontAttributes.Bold },
        };
        await app.OnMainAsync(() => app.Editor.AddText("Hi", settings));
        using (var image = await SavedAsync(app))
        {
            // The background fills the whole bounds, not just the text, so a far corner is yellow.
            Assert.Equal(SKColors.Yellow, image.GetPixel(395, 5));
            // With Start alignment the blue glyphs must all fall in the left half of the 400-wide
            // bounds.
            Assert.Contains(Enumerable.Range(0, 200).SelectMany(x => Enumerable.Range(0, 100).Select(y => image.GetPixel(x, y))), c => c.Blue > 200 && c.Red < 60);
            Assert.DoesNotContain(Enumerable.Range(200, 200).SelectMany(x => Enumerable.Range(0, 100).Select(y => image.GetPixel(x, y))), c => c.Blue > 200 && c.Red < 60);
        }

        var view = await app.OnMainAsync(() => app.Annotations.AnnotationViews.OfType<TextView>().Single());
        await app.OnMainAsync(() =>
        {
            // Two taps on the text open its in-place editor; the tap at 200,180, outside the
            // bounds, commits the change.
            app.Drag((200, 50));
            app.Drag((200, 50));
            Assert.True(view.Editor.IsVisible);
            view.Editor.Text = "Changed";
            app.Drag((200, 180));
        });
        Assert.Equal("Changed", await app.OnMainAsync(() => app.Annotations.AnnotationViews.OfType<TextView>().Single().Text));
        await app.OnMainAsync(() => app.Editor.Undo());
        Assert.Equal("Hi", await app.OnMainAsync(() => app.Annotations.AnnotationViews.OfType<TextView>().Single().Text));

        // The change goes on the settings object after the text was added, so the view must read
        // these settings live.
        settings.IsEditable = false;
        var fixedText = await app.OnMainAsync(() => app.Annotations.AnnotationViews.OfType<TextView>().Single());
        await app.OnMainAsync(() =>
        {
            app.Drag((200, 50));
            app.Drag((200, 50));
        });
        Assert.False(fixedText.Editor.IsVisible);
    }

    [Fact]
    public async Task A_custom_view_lies_on_the_image_at_its_bounds_and_opacity()
    {
        using var app = await RunningEditor.StartAsync(White);
        var box = new BoxView { Color = Colors.Green };

        await app.OnMainAsync(() => app.Editor.AddCustomAnnotationView(box, new ImageEditorAnnotationSettings { Bounds = new Rect(100, 50, 80, 40), Opacity = 0.7 }));
        // Frame values are only meaningful once the box has been laid out.
        await app.WaitForAsync(() => box.Width > 0);

        var (frame, opacity, topLeft, bottomRight) = await app.OnMainAsync(() =>
        {
            var layout = (CustomViewLayout)box.Parent;
            return (layout.Frame, layout.Opacity, app.Shown(100, 50), app.Shown(180, 90));
        });
        // Bounds 100,50,80,40 end at 180,90 in image pixels; Shown maps both corners to view
        // coordinates, which the frame must match to one decimal place.
        Assert.Equal(topLeft.X, frame.X, 1);
        Assert.Equal(topLeft.Y, frame.Y, 1);
        Assert.Equal(bottomRight.X, frame.Right, 1);
        Assert.Equal(bottomRight.Y, frame.Bottom, 1);
        Assert.Equal(0.7, opacity);
    }

    [Fact]
    public async Task Tapping_selects_an_annotation_and_dragging_moves_it_as_its_settings_allow()
    {
        using var app = await RunningEditor.StartAsync(White);
        var settings = Red(filled: true, bounds: new Rect(20, 20, 40, 40));
        var events = new List<string>();
        await app.OnMainAsync(() =>
        {
            app.Editor.AnnotationSelected += (s, e) => events.Add($"selected {e.AnnotationSettings == settings}");
            app.Editor.AnnotationUnselected += (s, e) => events.Add($"unselected {e.AnnotationSettings == settings}");
            app.Editor.AddShape(AnnotationShape.Rectangle, settings);
            app.Drag((300, 150));
            app.Drag((40, 40));
            app.Drag((40, 40), (140, 40));
        });
        // Exactly these three events in this order; any extra selection event from the drag fails
        // it.
        Assert.Equal(["selected True", "unselected True", "selected True"], events);
        using (var moved = await SavedAsync(app))
            Assert.True(IsRed(moved.GetPixel(140, 40)) && !IsRed(moved.GetPixel(40, 40)));

        // After moving by 100, the 40 x 40 box covers 120 to 160 and 20 to 60.
        settings.AllowDrag = false;
        await app.OnMainAsync(() => app.Drag((140, 40), (340, 140)));
        using (var kept = await SavedAsync(app))
            Assert.True(IsRed(kept.GetPixel(140, 40)));

        // The bottom right corner handle resizes it; the handle above its top turns it, where it may turn.
        await app.OnMainAsync(() => app.Drag((160, 60), (200, 100)));
        using (var resized = await SavedAsync(app))
            Assert.True(IsRed(resized.GetPixel(190, 90)) && IsRed(resized.GetPixel(125, 25)));
        // The resize left the box at 120 to 200 and 20 to 100. Its rotation handle sits at 160,5,
        // above the centre of the top edge.
        settings.IsRotatable = false;
        await app.OnMainAsync(() => app.Drag((160, 5), (215, 5)));
        using (var upright = await SavedAsync(app))
            Assert.True(IsRed(upright.GetPixel(123, 23)));
        settings.IsRotatable = true;
        await app.OnMainAsync(() => app.Drag((160, 5), (215, 5)));
        using (var turned = await SavedAsync(app))
            Assert.True(!IsRed(turned.GetPixel(123, 23)) && IsRed(turned.GetPixel(160, 10)));

        // A pen stroke, once let go, is tapped and moved as a whole, written out with the box round its path, and deleted.
        var stream = new MemoryStream();
        await app.OnMainAsync(() =>
        {
            app.Editor.AddShape(AnnotationShape.Pen, new ImageEditorShapeSettings { Id = "pen", Color = Colors.Red, StrokeThickness = 12, Opacity = 1 });
            app.Drag((260, 140), (320, 160));
            app.Editor.SelectAnnotation();
            // 290,150 is the middle of the stroke from 260,140 to 320,160.
            app.Drag((290, 150));
            Assert.Equal("pen", app.Annotations.SelectedAnnotationID);
            app.Drag((290, 150), (290, 100));
            app.Editor.Serialize(stream);
        });
        using (var moved = await SavedAsync(app))
            Assert.True(IsRed(moved.GetPixel(290, 100)) && !IsRed(moved.GetPixel(290, 150)));
        var bounds = System.Xml.Linq.XDocument.Parse(System.Text.Encoding.UTF8.GetString(stream.ToArray())).Descendants().First(e => e.Name.LocalName == "AnnotationType" && e.Value == "Pen").Parent.Elements().First(e => e.Name.LocalName == "Bounds");
        // The stroke's path spans 260 to 320 and 140 to 160. Moved up by 50 it gives 260 90 320
        // 110, so the written bounds leave out the stroke thickness. Rounding absorbs fractions.
        Assert.Equal("260 90 320 110", string.Join(" ", new[] { "Left", "Top", "Right", "Bottom" }.Select(side => Math.Round(double.Parse(bounds.Elements().First(e => e.Name.LocalName == side).Value)))));
        await app.OnMainAsync(() => app.Editor.DeleteAnnotation());
        Assert.DoesNotContain("pen", await app.OnMainAsync(() => app.Annotations.AnnotationCollection.Select(a => a.ID).ToList()));
    }

    [Fact]
    public async Task Delete_and_clear_remove_annotations_and_each_is_undone_and_redone()
    {
        using var app = await RunningEditor.StartAsync(White);
        int Count() => app.Annotations.AnnotationViews.Count();
        await app.OnMainAsync(() =>
        {
            app.Editor.AddShape(AnnotationShape.Circle, Red());
            app.Editor.AddText("A", new ImageEditorTextSettings { Id = "text" });
            app.Editor.AddShape(AnnotationShape.Line, Red());
            app.Editor.SelectAnnotation("text");
            app.Editor.DeleteAnnotation();
        });
        Assert.Equal(2, await app.OnMainAsync(Count));
        Assert.DoesNotContain(await app.OnMainAsync(() => app.Annotations.AnnotationViews.ToList()), view => view is TextView);

        await app.OnMainAsync(() => app.Editor.ClearAnnotations());
        Assert.Equal(0, await app.OnMainAsync(Count));
        // History runs: add circle, add text, add line, delete text, clear. Undo restores the
        // clear (2), then the delete (3); redo deletes again (2).
        await app.OnMainAsync(() => app.Editor.Undo());
        Assert.Equal(2, await app.OnMainAsync(Count));
        await app.OnMainAsync(() => app.Editor.Undo());
        Assert.Equal(3, await app.OnMainAsync(Count));
        await app.OnMainAsync(() => app.Editor.Redo());
        Assert.Equal(2, await app.OnMainAsync(Count));
        // These undo the delete (3) and then the added line (2).
        await app.OnMainAsync(() => { app.Editor.Undo(); app.Editor.Undo(); });
        Assert.Equal(2, await app.OnMainAsync(Count));
        Assert.True(await app.OnMainAsync(() => app.Editor.HasUnsavedDrawnAnnotations));
    }

    [Fact]
    public async Task The_stack_order_of_the_selected_annotation_changes_which_one_shows()
    {
        using var app = await RunningEditor.StartAsync(White);
        var box = new Rect(150, 50, 100, 100);
        async Task<SKColor> TopAsync()
        {
            using var image = await SavedAsync(app);
            return image.GetPixel(200, 100);
        }
        await app.OnMainAsync(() =>
        {
            // Later shapes stack on top, so blue starts on top. Lime, not Green, matches
            // SKColors.Lime exactly.
            foreach (var (id, color) in new[] { ("red", Colors.Red), ("green", Colors.Lime), ("blue", Colors.Blue) })
                app.Editor.AddShape(AnnotationShape.Rectangle, new ImageEditorShapeSettings { Id = id, Color = color, IsFilled = true, Opacity = 1, Bounds = box });
            app.Editor.SelectAnnotation("red");
            // The order becomes green, red, blue, so blue still shows.
            app.Editor.BringForward();
        });
        Assert.Equal(SKColors.Blue, await TopAsync());
        await app.OnMainAsync(() => app.Editor.BringToFront());
        Assert.Equal(SKColors.Red, await TopAsync());
        // Order becomes blue, green, red, then blue, red, green, leaving lime on top.
        await app.OnMainAsync(() => { app.Editor.SelectAnnotation("blue"); app.Editor.SendToBack(); app.Editor.SelectAnnotation("red"); app.Editor.SendBackward(); });
        Assert.Equal(SKColors.Lime, await TopAsync());
        await app.OnMainAsync(() => { app.Editor.SelectAnnotation("green"); app.Editor.SendToBack(); });
        Assert.Equal(SKColors.Red, await TopAsync());
    }

    [Fact]
    public async Task Deserializing_into_another_editor_brings_the_image_and_annotations_back_the_same()
    {
        var stream = new MemoryStream();
        byte[] before;
        using (var app = await RunningEditor.StartAsync(RunningEditor.MakePng(400, 200, (x, y) => x < 200 ? SKColors.White : SKColors.Gray)))
        {
            await app.OnMainAsync(() =>
            {
                app.Editor.AddShape(AnnotationShape.Polygon, new ImageEditorShapeSettings { Color = Colors.Red, IsFilled = true, Opacity = 1, Points = [new(10, 10), new(90, 10), new(50, 90)] });
                app.Editor.AddShape(AnnotationShape.Arrow, Red());
                app.Editor.AddShape(AnnotationShape.Pen, Red());
                app.Drag((250, 150), (350, 190));
                app.Editor.AddText("Hello", new ImageEditorTextSettings { Bounds = new Rect(200, 0, 200, 60), TextStyle = new ImageEditorTextStyle { TextColor = Colors.Blue, FontSize = 60 } });
                app.Editor.Serialize(stream);
            });
            before = File.ReadAllBytes(await app.SaveAsync());
        }

        stream.Position = 0;
        // Started with no image, so the image itself must come from the stream.
        using var other = await RunningEditor.StartAsync();
        await other.OnMainAsync(() => other.Editor.Deserialize(stream));
        // The polygon, arrow, pen and text must all be restored before saving, or the pixels would
        // differ.
        await other.WaitForAsync(() => other.Annotations.AnnotationViews.Count() == 4);
        using var after = RunningEditor.Decode(await other.SaveAsync());
        using var original = SKBitmap.Decode(before);

        // Hex strings make a mismatch show the differing bytes.
        Assert.Equal(Convert.ToHexString(original.Bytes), Convert.ToHexString(after.Bytes));
    }
}

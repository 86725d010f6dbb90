/*
 * Tests the PDF viewer's annotations end to end. Each test starts a RunningViewer, loads a
 * one-page PDF built in memory with chosen annotation dictionaries, and drives the viewer as a
 * user would: pointer events on the page's annotation layer, toolbar buttons, palette swatches and
 * sliders. It then checks the annotations loader, the viewer's events, undo and redo counts, saved
 * bytes and XFDF export. Helpers turn page points into view pixels with DefaultZoom times
 * ZoomFactor. UI work runs inside OnMainAsync, and a document must be loaded before the layer,
 * toolbar or annotations are used.
 */
using System.Reflection;
using System.Xml.Linq;
using Syncfusion.Maui.Core.Annotations;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Sliders;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.PdfViewer.Tests;

/// <summary>
/// The helpers below read the live visual tree, so they only work once a document's first page view
/// exists. Tests share the one running app, and RunningViewer's assembly attribute turns off
/// parallel test runs.
/// </summary>
public class AnnotationTests
{
    /// <summary>One page (612 x 792) with the line "apple banana" near its top and the annotation dictionaries given.</summary>
    static byte[] MakeAnnotatedPdf(params string[] annotations)
    {
        // PDF text space has its origin at the bottom left, so a baseline at y 700 on a 792-point
        // page sits 92 points below the top. The /Length below counts characters, which equals
        // bytes here because the content is ASCII.
        const string content = "BT /F1 24 Tf 72 700 Td (apple banana) Tj ET\n";
        // WritePdf numbers objects from 1 in list order: catalog 1, pages 2, font 3, contents 4,
        // page 5. Each annotation then becomes object 6, 7 and so on, which is why the /Annots
        // entries use i + 6. With no annotations, /Annots is an empty array.
        var objects = new List<string>
        {
            "<< /Type /Catalog /Pages 2 0 R >>",
            "<< /Type /Pages /Kids [5 0 R] /Count 1 >>",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
            $"<< /Length {content.Length} >>\nstream\n{content}endstream",
            $"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents 4 0 R /Annots [{string.Join(" ", annotations.Select((a, i) => $"{i + 6} 0 R"))}] >>",
        };
        // Annotations are appended after the page in the same order as /Annots, so each index + 6
        // reference names the right object.
        objects.AddRange(annotations.Select(a => $"<< /Type /Annot {a} >>"));
        return RunningViewer.WritePdf(objects);
    }

    /// <summary>
    /// Rect is in PDF coordinates. Flipped on the 792-point page, the top is 792 - 692 = 100, so
    /// the viewer shows bounds (100, 100, 100, 100) with a red stroke, blue fill, opacity 0.5 and
    /// border width 3.
    /// </summary>
    const string Square = "/Subtype /Square /Rect [100 592 200 692] /C [1 0 0] /IC [0 0 1] /CA 0.5 /BS << /W 3 >>";

    /// <summary>
    /// Seven dictionaries; the tests index into the loaded list by this order, minus the caret. The
    /// ink spans x 300 to 400 and, flipped, y 100 to 200, so a tap at (350, 150) lands on it. The
    /// highlight's quad covers the "apple banana" line.
    /// </summary>
    static readonly string[] AllKinds =
    [
        Square,
        "/Subtype /Ink /Rect [300 592 400 692] /InkList [[300 692 350 642 400 592]] /C [0 1 0] /BS << /W 2 >>",
        "/Subtype /Highlight /Rect [72 690 200 720] /QuadPoints [72 720 200 720 72 690 200 690] /C [1 1 0] /CA 0.4",
        "/Subtype /FreeText /Rect [100 342 300 392] /Contents (Hello note) /DA (/Helv 14 Tf 0 0 1 rg)",
        "/Subtype /Text /Rect [400 372 420 392] /Contents (Sticky text) /Name /Comment",
        "/Subtype /Stamp /Rect [100 192 250 242] /Name /Approved",
        "/Subtype /Caret /Rect [50 50 60 60] /NM (caret-1)",
    ];

    /// <summary>
    /// ToList takes a snapshot on the main thread, so later adds and deletes do not change a list
    /// already returned.
    /// </summary>
    static Task<List<Annotation>> AnnotationsAsync(RunningViewer app) => app.OnMainAsync(() => app.Viewer.AnnotationsLoader.Annotations.ToList());

    /// <summary>
    /// Single throws unless the first page view holds exactly one annotation layer.
    /// </summary>
    static AnnotationContainerExt Layer(RunningViewer app) => app.Viewer.DocumentManager!.Pages[0].Children.OfType<AnnotationContainerExt>().Single();

    /// <summary>The point of the first page's view that shows the page point.</summary>
    static Point Px(RunningViewer app, double x, double y)
    {
        // Scaling alone, with no offset, gives a point relative to the page view's top-left
        // origin. For example, at DefaultZoom 0.5 and ZoomFactor 1, page point (150, 150) becomes
        // (75, 75).
        double scale = app.Viewer.PdfRenderer!.DefaultZoom * app.Viewer.ZoomFactor;
        return new Point(x * scale, y * scale);
    }

    /// <summary>A tap on the first page at the page point, as its annotation layer gets it.</summary>
    static void Tap(RunningViewer app, double x, double y)
    {
        // A press and a release at the same point, with no Moved in between, reach the layer as a
        // tap rather than a drag.
        app.Touch(1, PointerActions.Pressed, Px(app, x, y));
        app.Touch(1, PointerActions.Released, Px(app, x, y));
    }

    /// <summary>A drag on the first page from one page point to another, as the view on top (a drawing canvas, else the layer) gets it.</summary>
    static void Drag(RunningViewer app, Point from, Point to)
    {
        // The last canvas that takes input is the topmost one a drawing mode has added. When there
        // is none, LastOrDefault gives null, the as-cast stays null, and the layer itself receives
        // the drag.
        var listener = Layer(app).Children.OfType<AnnotationCanvas>().LastOrDefault(canvas => !canvas.InputTransparent) as ITouchListener ?? Layer(app);
        // Press, one move at the midpoint and release. A drag from (100, 300) to (200, 400) moves
        // at (150, 350) and ends at (200, 400).
        listener.OnTouch(new PointerEventArgs(1, PointerActions.Pressed, Px(app, from.X, from.Y)));
        listener.OnTouch(new PointerEventArgs(1, PointerActions.Moved, Px(app, (from.X + to.X) / 2, (from.Y + to.Y) / 2)));
        listener.OnTouch(new PointerEventArgs(1, PointerActions.Released, Px(app, to.X, to.Y)));
    }

    /// <summary>Clicks the tool of the annotation kind's toolbar shown.</summary>
    static void Tool(RunningViewer app, string descriptor) =>
        ((Button)app.Viewer.toolbar.items.Single(item => item.ItemDescriptor == descriptor && item.IsVisible).View).SendClicked();

    /// <summary>
    /// Descriptors of visible toolbar items, in toolbar order; the tests compare these arrays
    /// exactly.
    /// </summary>
    static string[] VisibleTools(RunningViewer app) => app.Viewer.toolbar.items.Where(item => item.IsVisible).Select(item => item.ItemDescriptor).ToArray();

    /// <summary>Taps the swatch of the colour in the palette shown, as the swatch's tap gesture gets it.</summary>
    static void TapSwatch(RunningViewer app, string hex)
    {
        // Finds the swatch whose circle background has the given hex. Single requires exactly one
        // such grid in the viewer's tree, so a palette must be open.
        var frame = app.Viewer.GetVisualTreeDescendants().OfType<ColorGrid>().Single(grid => grid.CircleFrame.BackgroundColor.ToHex() == hex).CircleFrame;
        // SendTapped is non-public and is reached by reflection. It is called with the frame as
        // the first argument and null for every other parameter, so the call fits however many
        // parameters the method declares.
        var sendTapped = typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.NonPublic)!;
        sendTapped.Invoke(frame.GestureRecognizers.Single(), [frame, .. new object[sendTapped.GetParameters().Length - 1]]);
    }

    /// <summary>Opens the tool's slider and drags it to the value.</summary>
    static void Slide(RunningViewer app, string descriptor, double value)
    {
        // Clicking the tool opens its slider. Single then requires exactly one SfSlider in the
        // tree.
        Tool(app, descriptor);
        var slider = app.Viewer.GetVisualTreeDescendants().OfType<SfSlider>().Single();
        // The value is set directly and the drag is then ended through ISlider, as a finished user
        // drag would end.
        slider.Value = value;
        ((ISlider)slider).DragCompleted();
    }

    /// <summary>
    /// Rounds to two decimals so values that went through zoom conversions compare equal, for
    /// example 99.99999 becomes 100.
    /// </summary>
    static RectF Round(RectF r) => new(MathF.Round(r.X, 2), MathF.Round(r.Y, 2), MathF.Round(r.Width, 2), MathF.Round(r.Height, 2));

    /// <summary>
    /// Saves on the main thread into a memory stream, returning its bytes before the stream is
    /// disposed.
    /// </summary>
    static async Task<byte[]> SaveAsync(RunningViewer app) => await app.OnMainAsync(() =>
    {
        using var stream = new MemoryStream();
        app.Viewer.SaveDocument(stream);
        return stream.ToArray();
    });

    [Fact]
    public async Task Loading_shows_each_annotation_as_its_class_with_its_values_and_keeps_unknown_kinds()
    {
        // Loads all seven kinds; the caret has no viewer class, so six annotations are expected.
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(MakeAnnotatedPdf(AllKinds));
        var annotations = await AnnotationsAsync(app);
        // The expected order is the loader's order: the highlight comes last even though the file
        // lists it third.
        Assert.Equal(["SquareAnnotation", "InkAnnotation", "FreeTextAnnotation", "StickyNoteAnnotation", "StampAnnotation", "HighlightAnnotation"], annotations.Select(a => a.GetType().Name));
        var square = (SquareAnnotation)annotations[0];
        // Bounds are the Rect flipped on the 792-point page height: top 792 - 692 = 100, size 100
        // x 100.
        Assert.Equal(new RectF(100, 100, 100, 100), square.Bounds);
        Assert.Equal((Colors.Red, Colors.Blue, 0.5f, 3f), (square.Color, square.FillColor, square.Opacity, square.BorderWidth));
        // Each ink point's y is flipped: (300, 692) becomes (300, 100), (350, 642) becomes (350,
        // 150) and (400, 592) becomes (400, 200).
        Assert.Equal([300f, 100f, 350f, 150f, 400f, 200f], ((InkAnnotation)annotations[1]).PointsCollection.Single());
        Assert.Equal(("Hello note", 14d), (((FreeTextAnnotation)annotations[2]).Text, ((FreeTextAnnotation)annotations[2]).FontSize));
        Assert.Equal(("Sticky text", StickyNoteIcon.Comment), (((StickyNoteAnnotation)annotations[3]).Text, ((StickyNoteAnnotation)annotations[3]).Icon));
        Assert.Equal(StampType.Approved, ((StampAnnotation)annotations[4]).StampType);
        Assert.Equal((Colors.Yellow, 0.4f), (annotations[5].Color, annotations[5].Opacity));
        // The quad spans x 72 to 200 and y 690 to 720, giving top 792 - 720 = 72, width 128 and
        // height 30.
        Assert.Equal(new RectF(72, 72, 128, 30), ((HighlightAnnotation)annotations[5]).TextBoundsCollection.Single());
        // Each shows on the page, where a tap finds it.
        Assert.Equal(6, await app.OnMainAsync(() => Layer(app).Children.OfType<IAnnotationView>().Count()));

        // The caret, a kind the viewer has no class for, is written back as it was.
        var saved = System.Text.Encoding.Latin1.GetString(await SaveAsync(app));
        // Latin1 maps each byte to one character, so the saved bytes can be searched as text.
        Assert.Contains("/Caret", saved);
        Assert.Contains("(caret-1)", saved);
    }

    [Fact]
    public async Task Each_annotation_mode_adds_its_annotation_and_raises_AnnotationAdded()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(MakeAnnotatedPdf());
        var added = new List<Annotation>();
        // The handler fills the added list in event order; later asserts index into it by that
        // order.
        await app.OnMainAsync(() => app.Viewer.AnnotationAdded += (s, e) => added.Add(e.Annotation));

        // Drawn with the pointer on the mode's canvas.
        foreach (var mode in new[] { AnnotationMode.Ink, AnnotationMode.Square, AnnotationMode.Circle, AnnotationMode.Line, AnnotationMode.Arrow, AnnotationMode.Polygon, AnnotationMode.Polyline })
        {
            await app.OnMainAsync(() =>
            {
                // The mode is set back to None after each drag so the next mode starts fresh.
                app.Viewer.AnnotationMode = mode;
                Drag(app, new Point(100, 300), new Point(200, 400));
                app.Viewer.AnnotationMode = AnnotationMode.None;
            });
        }

        // The arrow also comes out as a LineAnnotation; it is index 4 and its open ending is
        // checked below.
        Assert.Equal(["InkAnnotation", "SquareAnnotation", "CircleAnnotation", "LineAnnotation", "LineAnnotation", "PolygonAnnotation", "PolylineAnnotation"], added.Select(a => a.GetType().Name));
        // The drag from (100, 300) to (200, 400) gives a square at (100, 300) of 100 x 100 page
        // points.
        Assert.Equal(new RectF(100, 300, 100, 100), Round(((SquareAnnotation)added[1]).Bounds));
        Assert.Equal([100f, 300f, 200f, 400f], ((LineAnnotation)added[4]).Points.Select(p => MathF.Round(p, 2)));
        Assert.Equal(LineEndingStyle.Open, ((LineAnnotation)added[4]).LineEndingStyle);
        Assert.Equal(Colors.Red, added[0].Color);

        // Text markup over the text selected in the mode.
        var apple = await app.WordPoint(1, 0, "apple");
        var banana = await app.WordPoint(1, 0, "banana");
        foreach (var mode in new[] { AnnotationMode.Highlight, AnnotationMode.Underline, AnnotationMode.StrikeOut, AnnotationMode.Squiggly })
        {
            await app.OnMainAsync(() => app.Viewer.AnnotationMode = mode);
            // The gesture is repeated until the count appears. For Highlight it waits for 8, the
            // seven shapes plus one. Each later mode waits for as many more as its enum distance
            // from Highlight.
            await app.WaitForAsync(() =>
            {
                app.Touch(1, PointerActions.Pressed, apple);
                app.Touch(1, PointerActions.Moved, banana);
                app.Touch(1, PointerActions.Released, banana);
                return added.Count == 8 + (int)mode - (int)AnnotationMode.Highlight;
            });
        }

        Assert.Equal(["HighlightAnnotation", "UnderlineAnnotation", "StrikeOutAnnotation", "SquigglyAnnotation"], added.Skip(7).Select(a => a.GetType().Name));
        // The text's baseline is 92 points from the top at 24 points, so the highlight's top falls
        // between 60 and 100.
        Assert.InRange(added[7].Bounds.Top, 60, 100);

        // Stamps, standard and custom, and a sticky note where the page is tapped.
        await app.OnMainAsync(async () =>
        {
            // Each stamp interaction is started first, then placed by the next tap. This gives the
            // standard stamp at index 11, the custom one at 12 and the sticky note at 13.
            await app.Viewer.pdfViewerBase.StartStandardStampInteraction("Draft", false);
            Tap(app, 100, 500);
            await app.Viewer.pdfViewerBase.StartCustomStampInteraction(new CustomStampDataModel { Text = "Paid" }, false);
            Tap(app, 300, 500);
            app.Viewer.AnnotationMode = AnnotationMode.StickyNote;
            Tap(app, 400, 600);
            ((StickyNoteAnnotation)added[^1]).Text = "Call back";
        });
        Assert.Equal(StampType.Draft, ((StampAnnotation)added[11]).StampType);
        Assert.True(((StampAnnotation)added[12]).IsCustomStamp);
        // The sticky note sits at the tapped point with a 20 x 20 size.
        Assert.Equal((new RectF(400, 600, 20, 20), "Call back"), (Round(added[13].Bounds), ((StickyNoteAnnotation)added[13]).Text));

        // Free text: typed where the page is tapped, added once the editor loses the focus.
        await app.OnMainAsync(() =>
        {
            app.Viewer.AnnotationMode = AnnotationMode.FreeText;
            Tap(app, 100, 650);
        });
        // The tap puts an Editor on the layer. Its focus is awaited before typing, and Unfocus
        // then commits it as annotation 15.
        var editor = await app.OnMainAsync(() => Layer(app).Children.OfType<Editor>().Single());
        await app.WaitForAsync(() => editor.IsFocused);
        await app.OnMainAsync(() =>
        {
            editor.Text = "Typed";
            editor.Unfocus();
        });
        await app.WaitForAsync(() => added.Count == 15);
        Assert.Equal(("Typed", new PointF(100, 650)), (((FreeTextAnnotation)added[14]).Text, Round(added[14].Bounds).Location));
        // The event order matches the loader's list, element by element.
        Assert.Equal(added, await AnnotationsAsync(app));
    }

    [Fact]
    public async Task The_toolbars_annotation_item_shows_the_annotation_toolbar_whose_tools_set_the_mode_and_the_next_annotations_look()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(MakeAnnotatedPdf());
        var added = new List<Annotation>();
        await app.OnMainAsync(() => app.Viewer.AnnotationAdded += (s, e) => added.Add(e.Annotation));
        // The primary toolbar's annotation item shows the annotation toolbar; tapping it again
        // hides it.
        app.Tap("Annotation_Id");
        await app.OnMainAsync(() =>
        {
            Assert.True(((View)app.Viewer.AnnotationToolbar).IsVisible);
            app.Viewer.AnnotationToolbar.Tap("Rectangle");
            Assert.Equal(AnnotationMode.Square, app.Viewer.AnnotationMode);
            Drag(app, new Point(100, 300), new Point(200, 400));
        });
        Assert.IsType<SquareAnnotation>(Assert.Single(added));

        // The rectangle's toolbar: its stroke palette and sliders are for the next rectangle.
        await app.OnMainAsync(() =>
        {
            // The rectangle's tools, in this exact order, are visible right after drawing.
            Assert.Equal(["StrokeColorTool", "FillColorTool", "ThicknessTool", "OpacityTool", "DeleteTool"], VisibleTools(app));
            Tool(app, "StrokeColorTool");
            TapSwatch(app, "#2196F3");
            Slide(app, "ThicknessTool", 5);
            // The opacity slider works in percent: 40 becomes 0.4 on the next rectangle.
            Slide(app, "OpacityTool", 40);
            Drag(app, new Point(100, 500), new Point(200, 600));
        });
        var next = Assert.IsType<SquareAnnotation>(added[1]);
        Assert.Equal(("#2196F3", 5f, 0.4f), (next.Color?.ToHex(), next.BorderWidth, next.Opacity));

        // A stamp drawn on the pad is saved, and the pad is cleared for the next.
        await app.OnMainAsync(() =>
        {
            var stroke = new PathF(10, 10);
            stroke.LineTo(30, 40);
            // A single stroke on the signature pad; Save must take it and leave the pad empty.
            app.Viewer.signatureView.SignaturePaths = [stroke];
            app.Viewer.AnnotationToolbar.Tap("Save");
            Assert.Empty(app.Viewer.signatureView.SignaturePaths);
        });

        // Hidden again, the toolbar ends the mode.
        app.Tap("Annotation_Id");
        // Hiding the toolbar resets the mode to None.
        Assert.Equal(AnnotationMode.None, await app.OnMainAsync(() => app.Viewer.AnnotationMode));
    }

    [Fact]
    public async Task Tapping_selects_and_dragging_moves_and_resizes_the_annotation_unless_it_is_locked()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(MakeAnnotatedPdf(Square));
        var square = (SquareAnnotation)(await AnnotationsAsync(app)).Single();
        var events = new List<string>();
        await app.OnMainAsync(() =>
        {
            app.Viewer.AnnotationSelected += (s, e) => events.Add("selected");
            app.Viewer.AnnotationDeselected += (s, e) => events.Add("deselected");
            // (150, 150) is the middle of the square's 100 to 200 span, so the tap selects it.
            Tap(app, 150, 150);
        });
        Assert.Equal(["selected"], events);
        Assert.Same(square, await app.OnMainAsync(() => app.Viewer.SelectedAnnotation));

        // Dragged by its middle it moves; by its bottom-right corner it resizes.
        await app.OnMainAsync(() =>
        {
            // Moving by (20, 30) shifts the square to (120, 130), which puts its bottom-right
            // corner at (220, 230). Dragging that corner by (20, 20) grows it to 120 x 120.
            Drag(app, new Point(150, 150), new Point(170, 180));
            Drag(app, new Point(220, 230), new Point(240, 250));
        });
        Assert.Equal(new RectF(120, 130, 120, 120), Round(square.Bounds));

        // Locked, it stays as it is.
        await app.OnMainAsync(() =>
        {
            // While locked, the same drag must leave the bounds as they were.
            square.IsLocked = true;
            Drag(app, new Point(150, 150), new Point(160, 160));
        });
        Assert.Equal(new RectF(120, 130, 120, 120), Round(square.Bounds));

        // A tap away from an annotation deselects the one selected.
        await app.LoadAsync(MakeAnnotatedPdf(Square));
        await app.OnMainAsync(() =>
        {
            Tap(app, 150, 150);
            // (500, 700) is far from any annotation, so this tap deselects the square.
            Tap(app, 500, 700);
        });
        Assert.Equal("deselected", events[^1]);
    }

    [Fact]
    public async Task Tapping_an_annotation_shows_its_kinds_toolbar_whose_tools_change_it_undoably_and_delete_it_unless_locked()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(MakeAnnotatedPdf(Square));
        var square = (SquareAnnotation)(await AnnotationsAsync(app)).Single();
        var events = new List<string>();
        await app.OnMainAsync(() =>
        {
            app.Viewer.AnnotationPropertyChanging += (s, e) => events.Add("changing " + e.PropertyName);
            app.Viewer.AnnotationPropertyChanged += (s, e) => events.Add("changed " + e.PropertyName);
            Tap(app, 150, 150);
            // The secondary toolbar's content type shows that the rectangle's own tools are shown.
            Assert.IsType<RectangleSecondaryAnnotationToolbarViewDesktop>(((VerticalStackLayout)((View)app.Viewer.AnnotationToolbar).Parent).Children.OfType<ContentView>().Single().Content);
            Tool(app, "StrokeColorTool");
            TapSwatch(app, "#2196F3");
            Tool(app, "FillColorTool");
            TapSwatch(app, "#4CAF50");
            Slide(app, "ThicknessTool", 6);
            Slide(app, "OpacityTool", 40);
        });
        Assert.Equal(("#2196F3", "#4CAF50", 6f, 0.4f), (square.Color?.ToHex(), square.FillColor?.ToHex(), square.BorderWidth, square.Opacity));
        Assert.Contains("changing FillColor", events);
        Assert.Contains("changed Color", events);

        await app.OnMainAsync(() =>
        {
            // Four undos, one for each of the four property changes above, restore the file's
            // values.
            for (int i = 0; i < 4; i++)
                app.Viewer.UndoCommand.Execute(null);
        });
        Assert.Equal((Colors.Red, Colors.Blue, 3f, 0.5f), (square.Color, square.FillColor, square.BorderWidth, square.Opacity));

        await app.OnMainAsync(() =>
        {
            square.IsLocked = true;
            // Delete is refused while locked, so one annotation remains.
            Tool(app, "DeleteTool");
        });
        Assert.Single(await AnnotationsAsync(app));
        await app.OnMainAsync(() =>
        {
            square.IsLocked = false;
            Tool(app, "DeleteTool");
        });
        Assert.Empty(await AnnotationsAsync(app));
        Assert.Empty(await app.OnMainAsync(() => Layer(app).Children.OfType<IAnnotationView>().ToList()));
    }

    [Fact]
    public async Task A_document_saved_and_reopened_keeps_the_colour_the_palette_gave_and_lacks_the_annotation_deleted()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(MakeAnnotatedPdf(AllKinds[0], AllKinds[1]));
        await app.OnMainAsync(() =>
        {
            // Colours the square blue, then taps the ink at (350, 150), which shows the ink's
            // toolbar, and deletes the ink.
            Tap(app, 150, 150);
            Tool(app, "StrokeColorTool");
            TapSwatch(app, "#2196F3");
            // The ink's toolbar lists its own tools.
            Tap(app, 350, 150);
            Assert.Equal(["FillColorTool", "OpacityTool", "DeleteTool"], VisibleTools(app));
            Tool(app, "DeleteTool");
        });
        // The saved bytes are reloaded, so the reopened annotations come from the file.
        await app.LoadAsync(await SaveAsync(app));
        var reopened = Assert.IsType<SquareAnnotation>(Assert.Single(await AnnotationsAsync(app)));
        // The file holds the colour as fractions, to the precision of its numbers.
        var blue = Color.FromArgb("#2196F3");
        // The sum of the component differences must stay within 0.01.
        Assert.InRange(Math.Abs(reopened.Color!.Red - blue.Red) + Math.Abs(reopened.Color.Green - blue.Green) + Math.Abs(reopened.Color.Blue - blue.Blue), 0, 0.01);
    }

    [Fact]
    public async Task Undo_and_redo_walk_back_and_forth_through_adds_edits_moves_erasing_and_deletes()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(MakeAnnotatedPdf(Square));
        var square = (SquareAnnotation)(await AnnotationsAsync(app)).Single();
        // Five undoable steps: adding the ink, turning the square blue, moving it by 10, erasing
        // the ink at (350, 350), which lies on its diagonal stroke, and deleting the moved square,
        // reselected at (160, 160).
        await app.OnMainAsync(() =>
        {
            app.Viewer.AnnotationMode = AnnotationMode.Ink;
            Drag(app, new Point(300, 300), new Point(400, 400));
            app.Viewer.AnnotationMode = AnnotationMode.None;
            Tap(app, 150, 150);
            app.Viewer.AnnotationSettings.StrokeColor = Colors.Blue;
            Drag(app, new Point(150, 150), new Point(160, 160));
            app.Viewer.AnnotationMode = AnnotationMode.InkEraser;
            app.Touch(1, PointerActions.Pressed, Px(app, 350, 350));
            app.Viewer.AnnotationMode = AnnotationMode.None;
            Tap(app, 160, 160);
            app.Viewer.DeleteSelectedAnnotation();
        });
        Assert.Equal((5, 0), await app.OnMainAsync(() => (app.Viewer.UndoCount, app.Viewer.RedoCount)));
        Assert.Empty(await AnnotationsAsync(app));

        var states = new List<string>();
        // Each annotation becomes its type's first three letters, its X and its colour hex, for
        // example "Squ110#0000FF".
        string State() => string.Join(",", app.Viewer.AnnotationsLoader.Annotations.Select(a => a.GetType().Name[..3] + a.Bounds.X + a.Color?.ToHex()));
        await app.OnMainAsync(() =>
        {
            for (int i = 0; i < 5; i++)
            {
                app.Viewer.Undo();
                states.Add(State());
            }

            Assert.Equal((0, 5), (app.Viewer.UndoCount, app.Viewer.RedoCount));
            for (int i = 0; i < 5; i++)
            {
                app.Viewer.Redo();
                states.Add(State());
            }
        });
        // Undos restore the deleted square at 110, bring the ink back, move the square back to
        // 100, turn it red again and remove the ink. Redos replay these in reverse until the list
        // is empty.
        Assert.Equal(
        [
            "Squ110#0000FF", "Squ110#0000FF,Ink300#FF0000", "Squ100#0000FF,Ink300#FF0000", "Squ100#FF0000,Ink300#FF0000", "Squ100#FF0000",
            "Squ100#FF0000,Ink300#FF0000", "Squ100#0000FF,Ink300#FF0000", "Squ110#0000FF,Ink300#FF0000", "Squ110#0000FF", "",
        ], states);
        Assert.Equal((5, 0), await app.OnMainAsync(() => (app.Viewer.UndoCount, app.Viewer.RedoCount)));
    }

    [Fact]
    public async Task Saving_writes_the_annotations_and_reopening_shows_them_with_the_same_values()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(MakeAnnotatedPdf(AllKinds));
        await app.OnMainAsync(() =>
        {
            // A line from (50, 700) to (250, 750); its points are checked again after reopening.
            app.Viewer.AnnotationMode = AnnotationMode.Line;
            Drag(app, new Point(50, 700), new Point(250, 750));
            app.Viewer.AnnotationMode = AnnotationMode.None;
            Tap(app, 150, 150);
            // With the square selected, the settings' fill colour changes that square.
            app.Viewer.AnnotationSettings.FillColor = Colors.Green;
        });
        // Bounds to one decimal and opacity to two hide tiny round-trip drift. Sorting the lines
        // makes the comparison independent of order.
        string Describe(IEnumerable<Annotation> annotations) => string.Join("\n", annotations.Select(a =>
            $"{a.GetType().Name} {a.Bounds.X:0.#},{a.Bounds.Y:0.#},{a.Bounds.Width:0.#},{a.Bounds.Height:0.#} {a.Color?.ToHex()} {a.FillColor?.ToHex()} {a.Opacity:0.##} {(a as FreeTextAnnotation)?.Text}{(a as StickyNoteAnnotation)?.Text}"));
        var before = Describe(await AnnotationsAsync(app));
        var saved = await SaveAsync(app);

        await app.LoadAsync(saved);
        var reopened = await AnnotationsAsync(app);
        Assert.Equal(before.Split('\n').Order(), Describe(reopened).Split('\n').Order());
        Assert.Equal([50f, 700f, 250f, 750f], reopened.OfType<LineAnnotation>().Single().Points.Select(p => MathF.Round(p, 2)));
        // The unknown caret is written back, so its name appears in the saved bytes.
        Assert.Contains("(caret-1)", System.Text.Encoding.Latin1.GetString(saved));
    }

    [Fact]
    public async Task Exporting_as_XFDF_writes_each_annotation_with_its_page_kind_rectangle_and_values()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(MakeAnnotatedPdf(AllKinds));
        var xfdf = await app.OnMainAsync(() =>
        {
            using var stream = new MemoryStream();
            app.Viewer.ExportAnnotations(stream, AnnotationDataFormat.XFdf);
            return XDocument.Parse(System.Text.Encoding.UTF8.GetString(stream.ToArray()));
        });
        // XFDF elements live in this namespace, so each element lookup joins it with the local
        // name.
        XNamespace ns = "http://ns.adobe.com/xfdf/";
        var annots = xfdf.Root!.Element(ns + "annots")!.Elements().ToList();
        // Only the six known kinds are exported, in the loader's order; each is on page 0.
        Assert.Equal(["square", "ink", "freetext", "text", "stamp", "highlight"], annots.Select(e => e.Name.LocalName));
        Assert.All(annots, e => Assert.Equal("0", (string)e.Attribute("page")));
        var square = annots[0];
        // The XFDF rect keeps PDF coordinates, unflipped, as written in the dictionary.
        Assert.Equal(("100,592,200,692", "#FF0000", "#0000FF", "0.5", "3"), ((string)square.Attribute("rect"), (string)square.Attribute("color"), (string)square.Attribute("interior-color"), (string)square.Attribute("opacity"), (string)square.Attribute("width")));
        // Ink points come out as "x,y" pairs joined by semicolons.
        Assert.Equal("300,692;350,642;400,592", annots[1].Element(ns + "inklist")!.Element(ns + "gesture")!.Value);
        Assert.Equal("Hello note", annots[2].Element(ns + "contents")!.Value);
        Assert.Equal(("Comment", "Sticky text"), ((string)annots[3].Attribute("icon"), annots[3].Element(ns + "contents")!.Value));
        Assert.Equal("Approved", (string)annots[4].Attribute("icon"));
        Assert.Equal("72,720,200,720,72,690,200,690", (string)annots[5].Attribute("coords"));
    }

    [Fact]
    public async Task A_cancelled_change_and_a_free_text_left_empty_change_nothing()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(MakeAnnotatedPdf(Square));
        var square = (await AnnotationsAsync(app)).Single();
        await app.OnMainAsync(() =>
        {
            // Every property change is cancelled, so the stroke colour change below leaves red and
            // pushes no undo step.
            app.Viewer.AnnotationPropertyChanging += (s, e) => e.CancelChange = true;
            Tap(app, 150, 150);
            app.Viewer.AnnotationSettings.StrokeColor = Colors.Black;
            app.Viewer.AnnotationMode = AnnotationMode.FreeText;
            // This tap opens a free-text editor at (300, 300).
            Tap(app, 300, 300);
        });
        Assert.Equal((Colors.Red, 0), await app.OnMainAsync(() => (square.Color, app.Viewer.UndoCount)));

        var editor = await app.OnMainAsync(() => Layer(app).Children.OfType<Editor>().Single());
        await app.WaitForAsync(() => editor.IsFocused);
        // Leaving the editor with no text adds nothing, so the square stays the only annotation
        // and the only view on the layer.
        await app.OnMainAsync(() => editor.Unfocus());
        Assert.Equal([square], await AnnotationsAsync(app));
        Assert.Equal(1, await app.OnMainAsync(() => Layer(app).Children.OfType<IAnnotationView>().Count()));
    }
}

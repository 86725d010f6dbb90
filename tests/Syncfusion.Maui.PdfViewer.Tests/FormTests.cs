using Syncfusion.Maui.Core.Internals;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer.Tests;

public class FormTests
{
    /// <summary>
    /// A letter-size page with a form: text fields Name ("Bob") and Locked (read-only), check box
    /// Agree, radio buttons Size (S, L), combo box Color (Red, Green, Blue), list box Fruits (Apple,
    /// Pear, Plum; several may be chosen unless <paramref name="single"/>), push button Go and
    /// signature field Sign.
    /// </summary>
    static byte[] MakeFormPdf(bool single = false)
    {
        // Every widget names page object 4 as its page through /P.
        const string widget = "/Type /Annot /Subtype /Widget /P 4 0 R";
        // Appearance states for a check box or radio widget: {0} is the on-state name, which is
        // the value the widget sets, and both states share the empty XObject 6.
        const string look = "/AP << /N << /{0} 6 0 R /Off 6 0 R >> >>";
        // Each entry's object number is its place in the list, from 1, as the references assume:
        // the page is 4 and the radio group is 10 with kids 11 and 12. /Fields lists 10 but not
        // its kids, and /Annots lists the kids but not 10. The Ff bits follow the PDF standard: 1
        // is read-only, 49152 is radio (32768) plus no-toggle-to-off (16384), 131072 is combo,
        // 2097152 is multi-select and 65536 is push button.
        var objects = new List<string>
        {
            "<< /Type /Catalog /Pages 2 0 R /AcroForm << /Fields [7 0 R 8 0 R 9 0 R 10 0 R 13 0 R 14 0 R 15 0 R 16 0 R] /DA (/Helv 0 Tf 0 g) /DR << /Font << /Helv 3 0 R >> >> >> >>",
            "<< /Type /Pages /Kids [4 0 R] /Count 1 >>",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Contents 5 0 R /Annots [7 0 R 8 0 R 9 0 R 11 0 R 12 0 R 13 0 R 14 0 R 15 0 R 16 0 R] >>",
            "<< /Length 0 >>\nstream\n\nendstream",
            "<< /Type /XObject /Subtype /Form /BBox [0 0 20 20] /Length 0 >>\nstream\n\nendstream",
            $"<< /FT /Tx /T (Name) /V (Bob) /DA (/Helv 12 Tf 0 g) {widget} /Rect [72 692 272 716] >>",
            $"<< /FT /Tx /T (Locked) /Ff 1 /V (fixed) /DA (/Helv 12 Tf 0 g) {widget} /Rect [300 692 500 716] >>",
            $"<< /FT /Btn /T (Agree) /V /Off /AS /Off {string.Format(look, "Yes")} {widget} /Rect [72 640 92 660] >>",
            "<< /FT /Btn /T (Size) /Ff 49152 /V /S /Kids [11 0 R 12 0 R] >>",
            $"<< /Parent 10 0 R /AS /S {string.Format(look, "S")} {widget} /Rect [72 600 92 620] >>",
            $"<< /Parent 10 0 R /AS /Off {string.Format(look, "L")} {widget} /Rect [120 600 140 620] >>",
            $"<< /FT /Ch /T (Color) /Ff 131072 /Opt [(Red) (Green) (Blue)] /V (Green) /DA (/Helv 12 Tf 0 g) {widget} /Rect [72 540 272 564] >>",
            $"<< /FT /Ch /T (Fruits) /Ff {(single ? 0 : 2097152)} /Opt [(Apple) (Pear) (Plum)] /V (Apple) /DA (/Helv 12 Tf 0 g) {widget} /Rect [72 400 272 500] >>",
            $"<< /FT /Btn /T (Go) /Ff 65536 {widget} /Rect [300 640 360 660] >>",
            $"<< /FT /Sig /T (Sign) {widget} /Rect [300 400 500 460] >>",
        };
        return RunningViewer.WritePdf(objects);
    }

    /// <summary>Starts the app with the form loaded, once the page and its widgets are laid out.</summary>
    static async Task<RunningViewer> StartWithFormAsync(byte[] pdf = null)
    {
        var app = await RunningViewer.StartAsync();
        await app.LoadAsync(pdf ?? MakeFormPdf());
        // Clicks aim at view frames, so the test waits until layout has given the first widget a
        // width.
        await app.WaitForAsync(() => View(app, "Name").Frame.Width > 0);
        return app;
    }

    /// <summary>
    /// Single throws if the name is missing or appears twice.
    /// </summary>
    static FormField Field(RunningViewer app, string name) => app.Viewer.FormFields.Single(field => field.Name == name);

    /// <summary>
    /// Only the radio group Size has a second widget, at index 1.
    /// </summary>
    static FormWidgetView View(RunningViewer app, string name, int widget = 0) => (FormWidgetView)Field(app, name).FormWidgets[widget].View;

    /// <summary>Presses and releases on the page at the point of the widget's view, from its top left, as a click does.</summary>
    static Task ClickAsync(RunningViewer app, string name, int widget = 0, double? y = null) => app.OnMainAsync(() =>
    {
        var frame = View(app, name, widget).Frame;
        // Two units in from the left keeps the point inside the view. y is the vertical centre
        // unless a caller picks a row.
        var point = new Point(frame.X + 2, y ?? frame.Center.Y);
        app.Touch(1, PointerActions.Pressed, point);
        app.Touch(1, PointerActions.Released, point);
    });

    /// <summary>Collects the viewer's FormFieldValueChanged events as (name, old, new).</summary>
    static async Task<List<(string Name, object Old, object New)>> ChangesAsync(RunningViewer app)
    {
        var changes = new List<(string, object, object)>();
        // The handler is added on the main thread, and only changes after this call are collected.
        await app.OnMainAsync(() => app.Viewer.FormFieldValueChanged += (s, e) => changes.Add((e.FormField.Name, e.OldValue, e.NewValue)));
        return changes;
    }

    [Fact]
    public async Task Loading_a_form_gives_its_fields_with_their_values_options_and_widgets_on_the_page()
    {
        using var app = await StartWithFormAsync();
        await app.OnMainAsync(() =>
        {
            // Fields come in /Fields order, not in /Annots order.
            Assert.Equal(["Name", "Locked", "Agree", "Size", "Color", "Fruits", "Go", "Sign"], app.Viewer.FormFields.Select(field => field.Name));
            Assert.Equal("Bob", ((TextFormField)Field(app, "Name")).Text);
            Assert.True(Field(app, "Locked").ReadOnly);
            Assert.False(Field(app, "Name").ReadOnly);
            Assert.False(((CheckboxFormField)Field(app, "Agree")).IsChecked);
            var size = (RadioButtonFormField)Field(app, "Size");
            Assert.Equal(["S", "L"], size.Items);
            Assert.Equal("S", size.SelectedItem);
            var color = (ComboBoxFormField)Field(app, "Color");
            Assert.Equal(["Red", "Green", "Blue"], color.Items);
            Assert.Equal("Green", color.SelectedItem);
            var fruits = (ListBoxFormField)Field(app, "Fruits");
            Assert.True(fruits.IsMultiSelect);
            Assert.Equal(["Apple"], fruits.SelectedItems);
            Assert.IsType<ButtonFormField>(Field(app, "Go"));
            Assert.IsType<SignatureFormField>(Field(app, "Sign"));

            // Each widget view stands on the page's layer, at its bounds at the page's scale.
            var layer = app.Viewer.DocumentManager!.Pages[0].Children.OfType<AnnotationContainerExt>().Single();
            // Page units per PDF point. The page is 612 points wide.
            double scale = layer.Width / 612;
            // Nine views: eight fields, with Size giving two widgets and Size itself having none.
            Assert.Equal(9, layer.Children.OfType<FormWidgetView>().Count());
            Assert.IsType<TextBoxWidgetView>(View(app, "Name"));
            var frame = View(app, "Name").Frame;
            // PDF space rises from the bottom, so Name's rect [72 692 272 716] gives top 792 - 716
            // = 76, width 200 and height 24.
            Assert.Equal([72, 76, 200, 24], new[] { frame.X, frame.Y, frame.Width, frame.Height }.Select(value => Math.Round(value / scale, 3)));
            Assert.Equal(120 * scale, View(app, "Size", 1).Frame.X, 3);
        });
    }

    /// <summary>
    /// A text widget view holds exactly one InputView.
    /// </summary>
    static InputView Input(RunningViewer app, string name) => View(app, name).Children.OfType<InputView>().Single();

    /// <summary>Clicks the list box row (from 0).</summary>
    static async Task ClickRowAsync(RunningViewer app, int row)
    {
        var top = await app.OnMainAsync(() => View(app, "Fruits").Frame.Y);
        // Rows are taken as 25 units from the view's top, and +12 lands inside the row.
        await ClickAsync(app, "Fruits", y: top + 25 * row + 12);
    }

    [Fact]
    public async Task Filling_the_fields_changes_their_values_and_tells_each_change()
    {
        using var app = await StartWithFormAsync();
        var changes = await ChangesAsync(app);
        await ClickAsync(app, "Name");
        await app.OnMainAsync(() =>
        {
            Assert.True(Field(app, "Name").IsSelected);
            Input(app, "Name").Text = "Alice";
            // Typing alone raises no change until the typing ends.
            Assert.Empty(changes);
            // Tab ends the typing: the text becomes the value and the focus moves on.
            app.Viewer.KeyboardGestureManager.OnKeyDown(new KeyEventArgs(KeyboardKeys.Tab, NavigationReason.Next));
            // Tab moves onto Locked even though it is read-only.
            Assert.True(Field(app, "Locked").IsSelected);
            Assert.False(Field(app, "Name").IsSelected);
        });
        await ClickAsync(app, "Agree");
        await ClickAsync(app, "Size", 1);
        await ClickAsync(app, "Color");
        await app.OnMainAsync(() =>
        {
            // The combo box opens its list over the viewer; the row tapped is chosen and the list closes.
            var list = Assert.IsType<ComboBoxListView>(app.Viewer.Children.Last());
            // Row 2 at 25 units per row is Blue.
            list.OnTap(new Point(5, 2 * 25 + 5));
            Assert.DoesNotContain(list, app.Viewer.Children);
        });
        // In a multi-select list a tap toggles its row: Pear is added, then Apple is removed.
        await ClickRowAsync(app, 1);
        await ClickRowAsync(app, 0);

        Assert.Equal(new (string, object, object)[]
        {
            ("Name", "Bob", "Alice"), ("Agree", false, true), ("Size", "S", "L"), ("Color", "Green", "Blue"),
            ("Fruits", new[] { "Apple" }, new[] { "Apple", "Pear" }), ("Fruits", new[] { "Apple", "Pear" }, new[] { "Pear" }),
        }, changes);
        // The new text also reaches the loaded PDF field, which is what gets saved.
        Assert.Equal("Alice", await app.OnMainAsync(() => ((PdfLoadedTextBoxField)Field(app, "Name").LoadedField).Text));
    }

    [Fact]
    public async Task A_read_only_field_keeps_its_value_a_single_choice_list_keeps_one_item_and_shift_tab_goes_back()
    {
        // With Ff 0 a tap replaces the selection instead of toggling.
        using var app = await StartWithFormAsync(MakeFormPdf(single: true));
        var changes = await ChangesAsync(app);
        await ClickAsync(app, "Locked");
        await app.OnMainAsync(() =>
        {
            Assert.True(Input(app, "Locked").IsReadOnly);
            // Text written into a read-only input does not become the value.
            Input(app, "Locked").Text = "changed";
            app.Viewer.KeyboardGestureManager.OnKeyDown(new KeyEventArgs(KeyboardKeys.Tab, NavigationReason.Prior));
            Assert.True(Field(app, "Name").IsSelected);
            Assert.Equal("fixed", ((TextFormField)Field(app, "Locked")).Text);
        });
        // Plum replaces Apple, then Pear replaces Plum.
        await ClickRowAsync(app, 2);
        await ClickRowAsync(app, 1);
        Assert.Equal(new (string, object, object)[]
        {
            ("Fruits", new[] { "Apple" }, new[] { "Plum" }), ("Fruits", new[] { "Plum" }, new[] { "Pear" }),
        }, changes);
    }

    [Fact]
    public async Task A_signature_field_takes_the_ink_drawn_in_the_signature_dialog()
    {
        using var app = await StartWithFormAsync();
        var created = new List<SignatureCreatedEventArgs>();
        var changes = await ChangesAsync(app);
        await app.OnMainAsync(() => app.Viewer.SignatureCreated += (s, e) => created.Add(e));
        await ClickAsync(app, "Sign");
        await app.OnMainAsync(() =>
        {
            var dialog = app.Viewer.SignatureDialog!;
            // Create with an empty pad makes no signature.
            dialog.CreateButton.SendClicked();
            Assert.Empty(created);
            IGraphicsView pad = dialog.Pad;
            // The stroke spans 100 x 50. Fitted to the field's 60-point height at scale 1.2, it
            // becomes 120 x 60 from the field's top, 792 - 460 = 332.
            pad.StartInteraction([new PointF(10, 10)]);
            pad.DragInteraction([new PointF(110, 60)]);
            dialog.CreateButton.SendClicked();
            Assert.Null(app.Viewer.SignatureDialog);
        });
        var ink = Assert.IsType<InkAnnotation>(Assert.Single(created).Signature);
        // An unsigned field's old value is null.
        Assert.Equal(("Sign", null, (object)ink), Assert.Single(changes));
        await app.OnMainAsync(() =>
        {
            Assert.Same(ink, ((SignatureFormField)Field(app, "Sign")).Signature);
            Assert.Contains(ink, app.Viewer.AnnotationsLoader.Annotations);
            Assert.IsType<AnnotationContainerExt>(ink.View.Parent);
            // The strokes are fitted into the field, at (300, 332) and 200 x 60 points.
            Assert.Equal(new RectF(300, 332, 120, 60).ToString(), ink.Bounds.ToString());
        });
    }

    [Fact]
    public async Task Field_edits_are_undone_and_redone_in_turn()
    {
        using var app = await StartWithFormAsync();
        await ClickAsync(app, "Agree");
        await ClickAsync(app, "Name");
        await app.OnMainAsync(() => Input(app, "Name").Text = "Alice");
        await ClickAsync(app, "Color");
        // Subscribed after the edits, so only the undo, the redo and the set below are collected.
        var changes = await ChangesAsync(app);
        await app.OnMainAsync(() =>
        {
            // There are two edits, Agree and Name's text. Opening Color chooses nothing and adds
            // none.
            Assert.Equal(2, app.Viewer.UndoCount);
            app.Viewer.UndoCommand.Execute(null);
            Assert.Equal("Bob", Input(app, "Name").Text);
            app.Viewer.UndoCommand.Execute(null);
            Assert.False(((CheckboxFormField)Field(app, "Agree")).IsChecked);
            app.Viewer.RedoCommand.Execute(null);
            Assert.True(((CheckboxFormField)Field(app, "Agree")).IsChecked);
            Assert.Equal((1, 1), (app.Viewer.UndoCount, app.Viewer.RedoCount));
            // A new edit ends what can be redone.
            Field(app, "Size").Value = "L";
            Assert.Equal((2, 0), (app.Viewer.UndoCount, app.Viewer.RedoCount));
        });
        Assert.Equal(new (string, object, object)[] { ("Name", "Alice", "Bob"), ("Agree", true, false), ("Agree", false, true), ("Size", "S", "L") }, changes);
    }

    [Fact]
    public async Task The_saved_document_opens_with_the_filled_values()
    {
        using var app = await StartWithFormAsync();
        await ClickAsync(app, "Name");
        await app.OnMainAsync(() => Input(app, "Name").Text = "Alice");
        await ClickAsync(app, "Agree");
        await ClickAsync(app, "Size", 1);
        await ClickRowAsync(app, 2);
        var saved = new MemoryStream();
        await app.OnMainAsync(() => app.Viewer.SaveDocument(saved));

        await app.LoadAsync(saved.ToArray());
        // The list box keeps Apple and adds Plum. Go and Sign carry no value.
        await app.OnMainAsync(() => Assert.Equal(new object[] { "Alice", "fixed", true, "L", "Green", new[] { "Apple", "Plum" }, null, null },
            app.Viewer.FormFields.Select(field => field.Value)));
    }

    [Fact]
    public async Task Flattening_draws_the_fields_into_the_page_on_save()
    {
        using var app = await StartWithFormAsync();
        // A field to flatten on save becomes page content; the others stay fields.
        var saved = new MemoryStream();
        await app.OnMainAsync(() =>
        {
            Field(app, "Name").FlattenOnSave = true;
            app.Viewer.SaveDocument(saved);
        });
        await app.LoadAsync(saved.ToArray());
        await app.OnMainAsync(() =>
        {
            Assert.DoesNotContain("Name", app.Viewer.FormFields.Select(field => field.Name));
            // All eight fields less Name.
            Assert.Equal(7, app.Viewer.FormFields.Count);
            Assert.Contains("Bob", app.Viewer.DocumentManager!.LoadedDocument.Pages[0].TextLines.Select(line => line.Text));
        });

        // Opened with the form flatten option, all of them do.
        saved = new MemoryStream();
        // The handler stays subscribed, so the load at the end fires it again. TrySetResult
        // ignores that second call.
        var loaded = new TaskCompletionSource();
        await app.OnMainAsync(() =>
        {
            app.Viewer.DocumentLoaded += (s, e) => loaded.TrySetResult();
            app.Viewer.LoadDocument(new MemoryStream(MakeFormPdf()), FlattenOptions.Form);
        });
        // The timeout makes a load that never ends fail the test instead of hanging it.
        await loaded.Task.WaitAsync(TimeSpan.FromSeconds(15));
        await app.OnMainAsync(() => app.Viewer.SaveDocument(saved));
        await app.OnMainAsync(() => app.Viewer.LoadDocument(new MemoryStream(saved.ToArray()), FlattenOptions.None));
        await app.WaitForAsync(() => app.Viewer.PageCount == 1);
        await app.OnMainAsync(() =>
        {
            Assert.Empty(app.Viewer.FormFields);
            // Name and Locked share the band 692 to 716, so they are drawn on one text line.
            Assert.Contains("Bob fixed", app.Viewer.DocumentManager!.LoadedDocument.Pages[0].TextLines.Select(line => line.Text));
        });
    }

    [Theory]
    [InlineData(DataFormat.Fdf)]
    [InlineData(DataFormat.Xfdf)]
    public async Task Values_exported_from_one_copy_and_imported_into_another_come_back_the_same(DataFormat format)
    {
        using var app = await StartWithFormAsync();
        await ClickAsync(app, "Name");
        // Parentheses delimit strings in FDF, so this value checks that they survive export and
        // import.
        await app.OnMainAsync(() => Input(app, "Name").Text = "Alice (A)");
        await ClickAsync(app, "Agree");
        await ClickAsync(app, "Size", 1);
        await ClickRowAsync(app, 1);
        var data = new MemoryStream();
        var values = await app.OnMainAsync(() =>
        {
            app.Viewer.ExportFormData(data, format);
            return app.Viewer.FormFields.Select(field => field.Value).ToList();
        });

        await app.LoadAsync(MakeFormPdf());
        var changes = await ChangesAsync(app);
        await app.OnMainAsync(() =>
        {
            // Rewind, since the export left the stream at its end.
            data.Position = 0;
            app.Viewer.ImportFormData(data, format);
            Assert.Equal(values, app.Viewer.FormFields.Select(field => field.Value));
            Assert.Equal("Alice (A)", Input(app, "Name").Text);
            // The import is told field by field and undone as one change.
            Assert.Equal(["Name", "Agree", "Size", "Fruits"], changes.Select(change => change.Name));
            app.Viewer.UndoCommand.Execute(null);
            Assert.Equal("Bob", ((TextFormField)Field(app, "Name")).Text);
            Assert.Equal(["Apple"], ((ListBoxFormField)Field(app, "Fruits")).SelectedItems);
        });
    }

    [Fact]
    public async Task An_unknown_field_stops_the_import_unless_it_is_to_go_on()
    {
        using var app = await StartWithFormAsync();
        const string xfdf = "<xfdf xmlns=\"http://ns.adobe.com/xfdf/\"><fields><field name=\"Agree\"><value>Yes</value></field>"
            + "<field name=\"Nobody\"><value>x</value></field><field name=\"Name\"><value>Eve</value></field></fields></xfdf>";
        await app.OnMainAsync(() =>
        {
            // The import stops at Nobody. Agree, which comes before it, stays imported, and Name,
            // which comes after it, keeps Bob.
            Assert.Throws<InvalidOperationException>(() => app.Viewer.ImportFormData(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xfdf)), DataFormat.Xfdf));
            Assert.Equal(new object[] { true, "Bob" }, new[] { Field(app, "Agree").Value, Field(app, "Name").Value });
            app.Viewer.ImportFormData(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xfdf)), DataFormat.Xfdf, continueImportOnError: true);
            Assert.Equal("Eve", Field(app, "Name").Value);
        });
    }

    [Fact]
    public async Task The_widgets_follow_the_zoom()
    {
        using var app = await StartWithFormAsync();
        var width = await app.OnMainAsync(() => View(app, "Color").Frame.Width);
        await app.OnMainAsync(() => app.Viewer.ZoomFactor = 2);
        // The views are laid out again after the zoom, so the test waits for the doubled width.
        await app.WaitForAsync(() => Math.Abs(View(app, "Color").Frame.Width - 2 * width) < 0.01);
        // The combo box item bounds scale with the view.
        await app.OnMainAsync(() => Assert.Equal(2 * width, ((ComboBoxFormField)Field(app, "Color")).ItemBounds.Width, 2));
    }
}

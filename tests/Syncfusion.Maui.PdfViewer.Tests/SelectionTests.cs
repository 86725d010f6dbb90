using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.PdfViewer.Tests;

public class SelectionTests
{
    [Fact]
    public async Task Dragging_over_text_selects_it_word_by_word_tells_it_and_the_menu_copies_it()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(RunningViewer.MakeTextPdf(["apple banana Apple", "cherry apple"]));
        var changed = new TaskCompletionSource<TextSelectionChangedEventArgs>();
        await app.OnMainAsync(() => app.Viewer.TextSelectionChanged += (s, e) => changed.TrySetResult(e));
        var banana = await app.WordPoint(1, 0, "banana");
        var cherry = await app.WordPoint(1, 1, "cherry");
        // The page's text is read in the background, so the first press may come before it.
        await app.WaitForAsync(() =>
        {
            // The press is repeated on each retry until the page text has been read.
            app.Touch(1, PointerActions.Pressed, banana);
            return app.Viewer.TextInfoManager.SelectedText.ToString() == "banana";
        });
        await app.OnMainAsync(() =>
        {
            app.Touch(1, PointerActions.Moved, cherry);
            app.Touch(1, PointerActions.Released, cherry);
        });
        var selection = await changed.Task.WaitAsync(TimeSpan.FromSeconds(15));
        // Selection snaps to whole words, so ending on "cherry" takes all of it, and the two lines
        // are joined with Environment.NewLine.
        Assert.Equal("banana Apple" + Environment.NewLine + "cherry", selection.SelectedText);
        Assert.Equal(1, selection.PageNumber);
        Assert.Equal(2, selection.SelectedTextLineBounds.Count);
        // The second line's bounds sit below the first line, whose baseline is about 92 points
        // down.
        Assert.InRange(selection.SelectedTextLineBounds[1].Y, 100, 140);

        var menu = await app.OnMainAsync(() => app.Viewer.SelectionContextMenu);
        Assert.True(await app.OnMainAsync(() => menu.IsVisible));
        // The Copy label is reached through the menu's layout and given a press directly, with no
        // real touch.
        await app.OnMainAsync(() => ((ITouchListener)menu.contentLayout!.Children.OfType<GestureLabel>().Single(label => label.Text == "Copy")).OnTouch(new PointerEventArgs(1, PointerActions.Pressed, Point.Zero)));
        await app.WaitForOutputAsync("[clipboard] banana Apple");
        Assert.False(await app.OnMainAsync(() => menu.IsVisible));
    }

    [Fact]
    public async Task Tapping_away_from_the_text_clears_the_selection()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(RunningViewer.MakeTextPdf(["apple banana Apple"]));
        var banana = await app.WordPoint(1, 0, "banana");
        // A tap on a word selects it and shows the menu, retried until the page text is ready.
        await app.WaitForAsync(() =>
        {
            app.Touch(1, PointerActions.Pressed, banana);
            app.Touch(1, PointerActions.Released, banana);
            return app.Viewer.SelectionContextMenu.IsVisible;
        });
        await app.OnMainAsync(() =>
        {
            // 20 points in lies left of the text, which starts 72 points in, and 700 is below its
            // lines, so no word is hit.
            app.Touch(1, PointerActions.Pressed, new Point(20, 700));
            app.Touch(1, PointerActions.Released, new Point(20, 700));
        });
        Assert.Equal("", await app.OnMainAsync(() => app.Viewer.TextInfoManager.SelectedText.ToString()));
        Assert.False(await app.OnMainAsync(() => app.Viewer.SelectionContextMenu.IsVisible));
    }
}

/*
 * Drives a running viewer through text search end to end. Each test starts the app, loads a
 * generated text PDF, searches, and then checks the search bar and the results held by the text
 * search manager. Reads and taps go through OnMainAsync so that they run on the UI thread. The
 * manager is fetched once and then read again after each tap, so the reads show how taps move its
 * current match. Match positions are zero-based page and item indexes, while the viewer's
 * PageNumber is one-based.
 */
namespace Syncfusion.Maui.PdfViewer.Tests;

public class SearchTests
{
    /// <summary>
    /// Each array is one page's lines. Page 0 holds apple, Apple and apple, page 1 holds none and
    /// page 2 holds one, so an ignore-case search finds 4 matches and a match-case search for apple
    /// finds 3.
    /// </summary>
    static byte[] Fruit => RunningViewer.MakeTextPdf(["apple banana Apple", "cherry apple"], ["no fruit here"], ["apple pie"]);

    [Fact]
    public async Task Search_bar_finds_every_match_reports_the_total_and_walks_the_matches_in_order()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(Fruit);
        var result = await app.SearchAsync("apple");
        Assert.Equal(4, result.TotalMatchesCount);
        var manager = await app.OnMainAsync(() => app.Viewer.TextSearchHelper.Manager);
        // Only pages that have matches get a key, so page 1 is absent.
        Assert.Equal(new[] { 0, 2 }, await app.OnMainAsync(() => manager.MatchCollection.Keys.Order().ToArray()));
        Assert.Equal(3, await app.OnMainAsync(() => manager.MatchCollection[0].Count));
        // The first match is the first "apple": 72 points in, its line's baseline 92 points down.
        var first = await app.OnMainAsync(() => manager.MatchCollection[0][0]);
        Assert.InRange(first.X, 70, 74);
        Assert.InRange(first.Bottom, 85, 100);

        // Showing and hiding more options leaves the bar's items as they were.
        var items = await app.OnMainAsync(() => app.Viewer.SearchBar.Toolbar.ToolbarItems.Select(item => item.StyleId).ToList());
        await app.OnMainAsync(() => { app.TapSearchBar("MoreOptions"); app.TapSearchBar("MoreOptions"); });
        Assert.Equal(items, await app.OnMainAsync(() => app.Viewer.SearchBar.Toolbar.ToolbarItems.Select(item => item.StyleId).ToList()));

        // After the search the current match is (0,0), so four steps down visit the other matches
        // in page-then-item order and then wrap back to the first.
        var walk = new List<(int, int)>();
        for (int step = 0; step < 4; step++)
        {
            await app.OnMainAsync(() => app.TapSearchBar("Downwards"));
            walk.Add(await app.OnMainAsync(() => (manager.CurrentInstancePageIndex, manager.CurrentInstanceItemIndex)));
        }

        Assert.Equal([(0, 1), (0, 2), (2, 0), (0, 0)], walk);
        // Three more steps land on (2,0), which the viewer shows as page 3.
        await app.OnMainAsync(() => { app.TapSearchBar("Downwards"); app.TapSearchBar("Downwards"); app.TapSearchBar("Downwards"); });
        Assert.Equal(3, await app.OnMainAsync(() => app.Viewer.PageNumber));
        // Going up from page 2 returns to page 0's last match and scrolls the viewer back to page
        // 1.
        await app.OnMainAsync(() => app.TapSearchBar("Upwards"));
        Assert.Equal((0, 2), await app.OnMainAsync(() => (manager.CurrentInstancePageIndex, manager.CurrentInstanceItemIndex)));
        Assert.Equal(1, await app.OnMainAsync(() => app.Viewer.PageNumber));
        // Going back keeps the total: the match is the third of four.
        Assert.Equal((4, 3), await app.OnMainAsync(() => (result.TotalMatchesCount, result.CurrentMatchIndex)));
    }

    [Fact]
    public async Task Going_back_from_the_first_match_after_the_walk_started_again_stays_on_it()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(RunningViewer.MakeTextPdf(["pear"], ["apple"], ["plum"], ["apple"]));
        await app.SearchAsync("apple");
        var manager = await app.OnMainAsync(() => app.Viewer.TextSearchHelper.Manager);
        // The matches are on pages 1 and 3. Down moves to (3,0) and down again wraps to (1,0); the
        // assertion expects up from there to stay on (1,0) rather than wrap to the last match.
        await app.OnMainAsync(() => { app.TapSearchBar("Downwards"); app.TapSearchBar("Downwards"); app.TapSearchBar("Upwards"); });
        Assert.Equal((1, 0), await app.OnMainAsync(() => (manager.CurrentInstancePageIndex, manager.CurrentInstanceItemIndex)));
        await app.OnMainAsync(() => app.TapSearchBar("Downwards"));
        Assert.Equal((3, 0), await app.OnMainAsync(() => (manager.CurrentInstancePageIndex, manager.CurrentInstanceItemIndex)));
    }

    [Fact]
    public async Task Match_case_narrows_the_matches_and_a_missing_word_says_no_matches()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(Fruit);
        // Match case is turned on before any search, so Apple matches once and apple matches three
        // times: twice on page 0 and once on page 2.
        await app.OnMainAsync(() => app.TapSearchBar("MatchAction"));
        Assert.Equal(1, (await app.SearchAsync("Apple")).TotalMatchesCount);
        Assert.Equal(3, (await app.SearchAsync("apple")).TotalMatchesCount);
        Assert.Equal(0, (await app.SearchAsync("zebra")).TotalMatchesCount);
        // The empty result is shown as a No Matches label among the viewer's children, and the
        // test waits until it appears.
        await app.WaitForAsync(() => app.Viewer.Children.OfType<Label>().Any(label => label.Text == "No Matches"));
        // With no matches the next button does nothing.
        await app.OnMainAsync(() => app.TapSearchBar("Downwards"));
    }

    [Fact]
    public async Task Clearing_the_search_box_clears_the_results()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(Fruit);
        await app.SearchAsync("apple");
        // Setting the text to empty, without submitting it, is enough to empty SearchResults.
        await app.OnMainAsync(() => app.Viewer.TextSearchHelper.SearchEntry!.Text = "");
        Assert.Empty(await app.OnMainAsync(() => app.Viewer.TextSearchHelper.SearchResults));

        // Cleared before it ran, a search is dropped, and the busy indicator with it.
        await app.OnMainAsync(() =>
        {
            var entry = app.Viewer.TextSearchHelper.SearchEntry!;
            entry.Text = "cherry";
            // Completing the entry submits the search, and clearing it in the same main-thread
            // call comes before that search can run.
            entry.SendCompleted();
            entry.Text = "";
        });
        var items = await app.OnMainAsync(() => app.Viewer.SearchBar.Toolbar.ToolbarItems);
        // Afterwards the toolbar item at index 2 is hidden and the one at index 3 is shown.
        Assert.Equal((false, true), await app.OnMainAsync(() => (items[2].IsVisible, items[3].IsVisible)));
    }

    [Fact]
    public async Task Closing_the_search_bar_of_the_unlicensed_viewer_shows_the_trial_alert()
    {
        using var app = await RunningViewer.StartAsync();
        await app.LoadAsync(Fruit);
        // The viewer under test runs without a license, so it is in trial mode.
        Assert.True(await app.OnMainAsync(() => app.Viewer.ViewModel.IsTrial));
        await app.OnMainAsync(() => app.Tap("Search_Id"));
        Assert.True(await app.OnMainAsync(() => ((View)app.Viewer.SearchBar).IsVisible));
        await app.OnMainAsync(() => app.TapSearchBar("Close"));
        // The alert is seen as a line in the app's output, made of an [alert] prefix and the trial
        // dialog's title.
        await app.WaitForOutputAsync("[alert] " + TrialDialog.Title);
        Assert.False(await app.OnMainAsync(() => ((View)app.Viewer.SearchBar).IsVisible));
    }
}

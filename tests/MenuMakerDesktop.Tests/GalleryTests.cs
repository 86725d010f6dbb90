/*
 * Drives the menu gallery end to end. Each test starts the app through RunningApp, optionally
 * seeding its app folder first through the prepare callback, then reads the gallery's
 * MenusViewModel and runs its commands on the main thread through OnMainAsync. Results are checked
 * in three places: the view model's state, the JSON files in the app folder (the menus.json
 * listing plus one file per menu), and marker lines in app.Output such as page, alert and open.
 * Prompts are answered with app.Answer after their text appears, and WaitForAsync covers results
 * that arrive later, such as drawn thumbnails.
 */
using MenuMakerDesktop.Common;
using MenuMakerDesktop.Entities;
using MenuMakerDesktop.ViewModels;
using MenuMakerDesktop.Views;
using Newtonsoft.Json;
using Menu = MenuMakerDesktop.Entities.Menu;

namespace MenuMakerDesktop.Tests;

public class GalleryTests
{
    /// <summary>
    /// BindingContext is read on the main thread, and the cast requires the gallery to be bound to
    /// a MenusViewModel.
    /// </summary>
    static Task<MenusViewModel> ViewModel(RunningApp app) => app.OnMainAsync(() => (MenusViewModel)app.Gallery.BindingContext);

    static void WriteMenu(string folder, string fileName, string heading)
    {
        // The folder is created first so that a prepare callback can write into a fresh app
        // folder.
        Directory.CreateDirectory(folder);
        // The written menu is letter size, 8.5 by 11, with one heading entry whose Id is "1".
        File.WriteAllText(Path.Combine(folder, fileName), JsonConvert.SerializeObject(new MenuFile
        {
            PaperType = PaperType.Letter, PaperWidth = 8.5, PaperHeight = 11,
            Entries = new List<Entities.Entry> { new() { Id = "1", Type = TypeSelection.Heading, Heading = heading } }
        }));
    }

    /// <summary>One saved menu, "Lunch", in lunch.json.</summary>
    static void SaveLunchMenu(string folder)
    {
        WriteMenu(folder, "lunch.json", "Starters");
        // The listing's FileName points at lunch.json, so tests using this seed see one menu
        // titled "Lunch" whose only heading is "Starters".
        File.WriteAllText(Path.Combine(folder, "menus.json"), JsonConvert.SerializeObject(new[] { new Menu { Id = "1", Title = "Lunch", FileName = "lunch.json" } }));
    }

    [Fact]
    public async Task Saved_menus_are_listed_and_an_old_list_of_menu_files_is_taken_over()
    {
        using (var app = await RunningApp.StartAsync(prepare: SaveLunchMenu))
        {
            var vm = await ViewModel(app);
            Assert.Equal(new[] { "Lunch" }, await app.OnMainAsync(() => vm.Menus.Select(m => m.Title).ToArray()));
        }

        // In the second run, menus.json holds MenuFile objects instead of Menu entries, and the
        // app is expected to convert them into a listed menu.
        using (var app = await RunningApp.StartAsync(prepare: folder =>
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "menus.json"), JsonConvert.SerializeObject(new[]
            {
                new MenuFile { PaperWidth = 11, PaperHeight = 8.5, Entries = new List<Entities.Entry> { new() { Heading = "Old" } } }
            }));
        }))
        {
            var vm = await ViewModel(app);
            var menu = await app.OnMainAsync(() => vm.Menus.Single());
            // Width 11 over height 8.5 is expected to give a horizontal orientation.
            Assert.Equal(PageOrientation.Horizontal, menu.Orientation);
            // The converted menu's entries are read back from the separate file named by
            // menu.FileName.
            var taken = JsonFile.Read<MenuFile>(Path.Combine(app.AppFolder, menu.FileName));
            Assert.Equal("Old", taken.Entries.Single().Heading);
        }
    }

    [Fact]
    public async Task Media_folder_gets_the_missing_images_and_keeps_its_own()
    {
        using var app = await RunningApp.StartAsync(prepare: folder =>
        {
            Directory.CreateDirectory(Path.Combine(folder, "Media"));
            // A pre-existing logo.png with the content "mine" shows that startup fills in missing
            // images without overwriting this one.
            File.WriteAllText(Path.Combine(folder, "Media", "logo.png"), "mine");
        });

        foreach (var image in MediaFiles.Images)
            Assert.True(File.Exists(Path.Combine(app.AppFolder, "Media", image)), image);
        Assert.Equal("mine", File.ReadAllText(Path.Combine(app.AppFolder, "Media", "logo.png")));
    }

    [Fact]
    public async Task A_template_makes_a_new_menu_that_is_listed_saved_and_drawn()
    {
        using var app = await RunningApp.StartAsync();
        var vm = await ViewModel(app);

        // AddCommand switches the view model to the Templates state, where the named templates can
        // be looked up.
        await app.OnMainAsync(() => vm.AddCommand.Execute(null));
        var seafood = await app.OnMainAsync(() => vm.Templates.First(t => t.Name == "Seafood"));
        Assert.Equal(MenuState.Templates, await app.OnMainAsync(() => vm.CurrentState));

        await app.OnMainAsync(() => vm.ChooseTemplateCommand.Execute(seafood));
        // The wait ends only after the menu is listed, its thumbnail is set and the current page
        // is no longer FileView.
        await app.WaitForAsync(() => vm.Menus.Count == 1 && vm.Menus[0].Thumbnail != null && Shell.Current.CurrentPage is not FileView);

        var menu = await app.OnMainAsync(() => vm.Menus[0]);
        Assert.Equal("Seafood", menu.Title);
        Assert.Equal(MenuState.Menu, await app.OnMainAsync(() => vm.CurrentState));
        // The output marker shows that FileView was shown along the way.
        Assert.Contains("[page] FileView", app.Output);
        // The second entry's Item shows that the Seafood template's content was copied into the
        // new menu file.
        Assert.Equal("Oysters", JsonFile.Read<MenuFile>(Path.Combine(app.AppFolder, menu.FileName)).Entries[1].Item);
        Assert.True(new FileInfo(Path.Combine(app.AppFolder, menu.Thumbnail)).Length > 0);
        // menus.json must list exactly the new menu under the same file name.
        Assert.Equal(menu.FileName, JsonFile.Read<List<Menu>>(Path.Combine(app.AppFolder, "menus.json")).Single().FileName);
    }

    [Fact]
    public async Task A_horizontal_template_asks_first_and_No_stays()
    {
        using var app = await RunningApp.StartAsync();
        var vm = await ViewModel(app);
        await app.OnMainAsync(() => vm.AddCommand.Execute(null));
        var brunch = await app.OnMainAsync(() => vm.Templates.First(t => t.Name == "Brunch"));

        await app.OnMainAsync(() => vm.ChooseTemplateCommand.Execute(brunch));
        // Choosing a horizontal template first raises a prompt, and the test waits for its text
        // before answering.
        await app.WaitForOutputAsync("Brunch template is horizontal orientation");
        app.Answer("No");
        await app.WaitForOutputAsync("[alert] answered No");
        // Answering No leaves the list empty; the second choice, answered Yes, creates a
        // horizontal menu.
        Assert.Empty(await app.OnMainAsync(() => vm.Menus.ToList()));

        await app.OnMainAsync(() => vm.ChooseTemplateCommand.Execute(brunch));
        app.Answer("Yes");
        await app.WaitForAsync(() => vm.Menus.Count == 1);
        Assert.Equal(PageOrientation.Horizontal, await app.OnMainAsync(() => vm.Menus[0].Orientation));
    }

    [Fact]
    public async Task A_paper_size_of_the_chosen_group_makes_a_menu_of_that_size()
    {
        using var app = await RunningApp.StartAsync();
        var vm = await ViewModel(app);

        // The Horizontal filter moves the view model to the PaperItem state, and every offered
        // paper must be wider than it is tall.
        await app.OnMainAsync(() => vm.SelectFilterCommand.Execute("Horizontal"));
        await app.WaitForAsync(() => vm.CurrentState == MenuState.PaperItem);
        var papers = await app.OnMainAsync(() => vm.PaperItems.ToList());
        Assert.NotEmpty(papers);
        Assert.All(papers, p => Assert.True(p.Width > p.Height));

        var a4 = papers.First(p => p.PaperType == PaperType.A4);
        await app.OnMainAsync(() => vm.ChoosePaperItemCommand.Execute(a4));
        await app.WaitForAsync(() => vm.Menus.Count == 1);
        var menu = await app.OnMainAsync(() => vm.Menus[0]);
        var file = JsonFile.Read<MenuFile>(Path.Combine(app.AppFolder, menu.FileName));
        // A4 in the horizontal group is stored as 11.69 wide by 8.27 high.
        Assert.Equal((PaperType.A4, 11.69, 8.27), (file.PaperType, file.PaperWidth, file.PaperHeight));
        Assert.Equal(PageOrientation.Horizontal, menu.Orientation);

        // With a vertical menu saved, choosing a group asks first; no answer keeps the list as it is.
        await app.OnMainAsync(() => { vm.Menus[0].Orientation = PageOrientation.Vertical; vm.CurrentState = MenuState.Menu; vm.SelectFilterCommand.Execute("Vertical"); });
        await app.WaitForOutputAsync("Vertical template is horizontal selected");
        // An empty answer is logged as No, and the state stays at Menu.
        app.Answer("");
        await app.WaitForOutputAsync("[alert] answered No");
        Assert.Equal(MenuState.Menu, await app.OnMainAsync(() => vm.CurrentState));
    }

    [Fact]
    public async Task Tapping_a_menu_opens_it_and_leaving_draws_its_thumbnail_again()
    {
        using var app = await RunningApp.StartAsync(prepare: SaveLunchMenu);
        var vm = await ViewModel(app);

        await app.OnMainAsync(() =>
        {
            var list = app.Gallery.FindByName<Syncfusion.Maui.ListView.SfListView>("MenuList");
            // The tap is simulated by running the command of the first gesture recognizer on the
            // list's first child.
            var item = (View)list.Children[0];
            ((TapGestureRecognizer)item.GestureRecognizers[0]).Command.Execute(null);
        });
        await app.WaitForAsync(() => Shell.Current.CurrentPage is MenuEditorView);
        // The opened editor's entries come from lunch.json, so its only heading is "Starters".
        var entries = await app.OnMainAsync(() => ((MenuEditorViewModel)Shell.Current.CurrentPage.BindingContext).Entries.Select(e => e.Heading).ToList());
        Assert.Equal(new[] { "Starters" }, entries);

        await app.OnMainAsync(() => Shell.Current.Navigation.PopAsync());
        // Leaving the editor redraws the thumbnail as lunch.png, named after the menu file, and
        // also records it in menus.json.
        await app.WaitForAsync(() => vm.Menus[0].Thumbnail == "lunch.png");
        Assert.True(File.Exists(Path.Combine(app.AppFolder, "lunch.png")));
        Assert.Equal("lunch.png", JsonFile.Read<List<Menu>>(Path.Combine(app.AppFolder, "menus.json")).Single().Thumbnail);
    }

    [Fact]
    public async Task Copy_edit_delete_and_save_work_on_the_listed_menus()
    {
        using var app = await RunningApp.StartAsync(prepare: SaveLunchMenu);
        var vm = await ViewModel(app);

        // CopyCommand takes the source file name. The copy is added as the second menu under a new
        // file name with the same entries.
        await app.OnMainAsync(() => vm.CopyCommand.Execute("lunch.json"));
        var copy = await app.OnMainAsync(() => vm.Menus[1]);
        Assert.NotEqual("lunch.json", copy.FileName);
        Assert.Equal("Starters", JsonFile.Read<MenuFile>(Path.Combine(app.AppFolder, copy.FileName)).Entries[0].Heading);
        Assert.Equal(2, JsonFile.Read<List<Menu>>(Path.Combine(app.AppFolder, "menus.json")).Count);

        await app.OnMainAsync(() => vm.EditMenuCommand.Execute(copy.FileName));
        await app.WaitForAsync(() => Shell.Current.CurrentPage is MenuEditorView);
        // Opening the copy records its file name as LastSelectedMenuId.
        Assert.Equal(copy.FileName, await app.OnMainAsync(() => vm.LastSelectedMenuId));
        await app.OnMainAsync(() => Shell.Current.Navigation.PopAsync());

        // Deleting by file name removes both the menu file and its listing entry.
        await app.OnMainAsync(() => vm.DeleteMenuCommand.Execute("lunch.json"));
        Assert.Equal(new[] { copy.FileName }, await app.OnMainAsync(() => vm.Menus.Select(m => m.FileName).ToArray()));
        Assert.False(File.Exists(Path.Combine(app.AppFolder, "lunch.json")));
        Assert.Single(JsonFile.Read<List<Menu>>(Path.Combine(app.AppFolder, "menus.json")));

        // A title changed on the view model reaches menus.json only through SaveCommand.
        await app.OnMainAsync(() => { vm.Menus[0].Title = "Dinner"; vm.SaveCommand.Execute(null); });
        Assert.Equal("Dinner", JsonFile.Read<List<Menu>>(Path.Combine(app.AppFolder, "menus.json")).Single().Title);

        // A menu made after the edit is a new one, not the menu edited last.
        await app.OnMainAsync(() => vm.AddCommand.Execute(null));
        await app.OnMainAsync(() => vm.ChooseTemplateCommand.Execute(vm.Templates.First(t => t.Name == "Seafood")));
        await app.WaitForAsync(() => vm.Menus.Count == 2);
        // Two listings confirm that the template menu was added alongside the edited menu and did
        // not replace it.
        Assert.Equal(2, JsonFile.Read<List<Menu>>(Path.Combine(app.AppFolder, "menus.json")).Count);
    }

    [Fact]
    public async Task Back_tutorial_and_the_links()
    {
        using var app = await RunningApp.StartAsync();
        var vm = await ViewModel(app);

        await app.OnMainAsync(() => vm.AddCommand.Execute(null));
        await app.OnMainAsync(() => vm.BackCommand.Execute(null));
        // Back from the Templates state returns to the Menu state.
        Assert.Equal(MenuState.Menu, await app.OnMainAsync(() => vm.CurrentState));

        await app.OnMainAsync(() => vm.PrivacyPolicyCommand.Execute(null));
        await app.OnMainAsync(() => vm.TermsEulaCommand.Execute(null));
        // Both link commands must produce an open marker, each naming its own page.
        await app.WaitForOutputAsync("[open] https://menus.example/MenuMaker/HTML/MenuMakerPrivacy.html");
        await app.WaitForOutputAsync("[open] https://menus.example/MenuMaker/HTML/MenuMakerEULA.html");

        await app.OnMainAsync(() => app.Gallery.Navigation.PopModalAsync());
        await app.OnMainAsync(() => vm.TutorialCommand.Execute(null));
        await app.WaitForOutputAsync("[page] TutorialView");
        // Back from the menu list leaves for the MenuView route, the gallery.
        await app.OnMainAsync(() => vm.BackCommand.Execute(null));
        await app.WaitForAsync(() => Shell.Current.CurrentPage is MenuView);
    }
}

using MenuMakerDesktop.ViewModels;
using MenuMakerDesktop.Views;

namespace MenuMakerDesktop.Tests;

public class StartTests
{
    [Fact]
    public async Task Program_start_shows_the_gallery_with_its_view_model()
    {
        using var app = await RunningApp.StartAsync();

        var (title, state) = await app.OnMainAsync(() =>
        {
            var viewModel = (MenusViewModel)app.Gallery.BindingContext;
            return (viewModel.DisplayTitle, viewModel.CurrentState);
        });

        Assert.Equal("Gallery", title);
        Assert.Equal(MenuState.Menu, state);
        Assert.Contains("[page] MenuView \"Gallery\"", app.Output);
        // A fresh data home starts with no menus.
        Assert.Empty(await app.OnMainAsync(() => ((MenusViewModel)app.Gallery.BindingContext).Menus.ToList()));
    }

    [Fact]
    public async Task Finishing_the_launch_starts_the_ads_sdk_with_the_app_delegates_handler()
    {
        using var app = await RunningApp.StartAsync();

        // StartsWith requires the ads start to be the first output, ahead of any page line.
        Assert.StartsWith("[ads] started; answered AppDelegate.CompletionHandler", app.Output);
    }
}

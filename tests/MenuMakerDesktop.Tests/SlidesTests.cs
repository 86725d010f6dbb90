using MenuMakerDesktop.Resx;
using MenuMakerDesktop.ViewModels;
using MenuMakerDesktop.Views;
using MenuMakerDesktop.Views.Tutorials;

namespace MenuMakerDesktop.Tests;

/// <summary>
/// Onboarding and tutorial slides, read through their view models.
/// </summary>
public class SlidesTests
{
    [Fact]
    public async Task Onboarding_shows_once_over_the_gallery_and_skips_to_its_last_slide()
    {
        // The data home is kept so the second start reuses it and must not show onboarding again.
        string dataHome;
        using (var app = await RunningApp.StartAsync())
        {
            dataHome = app.DataHome;
            await app.WaitForOutputAsync("[page] OnboardingView");
            // On a first start, onboarding is the only modal page.
            var vm = await app.OnMainAsync(() => (OnboardingViewModel)Shell.Current.Navigation.ModalStack.Single().BindingContext);
            var slides = await app.OnMainAsync(() => vm.Items.Select(i => (i.Description, i.ImageUrl)).ToList());
            // There are four slides. ONBOARDING_4 and its image are not among them.
            Assert.Equal(new[]
            {
                (AppResources.ONBOARDING_1, "first_onboard.png"), (AppResources.ONBOARDING_2, "second_onboard.png"),
                (AppResources.ONBOARDING_3, "third_onboard.png"), (AppResources.ONBOARDING_5, "fifth_onboard.png")
            }, slides);
            Assert.StartsWith("Welcome to the MenuMaker!", slides[0].Description);

            // Skip moves the page's carousel, whose position change sets the last-slide flag.
            await app.OnMainAsync(() => vm.SkipCommand.Execute(null));
            // Position 3 is the last of the four slides, counted from zero.
            Assert.Equal((3, true), await app.OnMainAsync(() => (vm.Position, vm.IsLastItem)));

            await app.OnMainAsync(() => vm.CloseCommand.Execute(null));
            await app.WaitForAsync(() => Shell.Current.Navigation.ModalStack.Count == 0);
            // Closing the onboarding leaves the gallery as the last page written to the output.
            Assert.EndsWith("[page] MenuView \"Gallery\"\n", app.Output);
        }

        using (var app = await RunningApp.StartAsync(dataHome))
            Assert.DoesNotContain("OnboardingView", app.Output);
    }

    [Fact]
    public async Task Tutorial_shows_nine_slides_its_last_button_closes_to_the_gallery_and_skip_opens_the_steps()
    {
        using var app = await RunningApp.StartAsync();
        // The onboarding of this first start is closed first.
        await app.OnMainAsync(() => app.Gallery.Navigation.PopModalAsync());
        await app.OnMainAsync(() => ((MenusViewModel)app.Gallery.BindingContext).TutorialCommand.Execute(null));
        await app.WaitForAsync(() => Shell.Current.CurrentPage is TutorialView);
        var vm = await app.OnMainAsync(() => (TutorialViewModel)Shell.Current.CurrentPage.BindingContext);

        // Nine slides, so index 8 is the last.
        Assert.Equal(9, await app.OnMainAsync(() => vm.Items.Count));
        Assert.Equal(AppResources.ONBOARDING_9, await app.OnMainAsync(() => vm.Items[8].Description));

        // A middle slide shows the last button only after 4.5 s; the last slide at once.
        await app.OnMainAsync(() => { vm.Position = 2; vm.PositionChangedCommand.Execute(null); });
        Assert.False(await app.OnMainAsync(() => vm.IsLastItem));
        // WaitForAsync waits out the 4.5 s delay.
        await app.WaitForAsync(() => vm.IsLastItem);
        await app.OnMainAsync(() => { vm.Position = 0; vm.PositionChangedCommand.Execute(null); });
        // Going back to the first slide clears the flag at once.
        Assert.False(await app.OnMainAsync(() => vm.IsLastItem));
        await app.OnMainAsync(() => { vm.Position = 8; vm.PositionChangedCommand.Execute(null); });
        Assert.True(await app.OnMainAsync(() => vm.IsLastItem));

        // Unlike the onboarding, Skip here leaves for the steps page instead of jumping to the
        // last slide.
        await app.OnMainAsync(() => vm.SkipCommand.Execute(null));
        await app.WaitForAsync(() => Shell.Current.CurrentPage is TutorialStepsView);

        // Close from the steps page returns to the gallery.
        await app.OnMainAsync(() => vm.CloseCommand.Execute(null));
        await app.WaitForAsync(() => Shell.Current.CurrentPage is MenuView);
    }
}

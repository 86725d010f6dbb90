/*
 * Backs an onboarding carousel. The constructor builds four pages, with the third page chosen by
 * platform, and wires the skip, close and position-changed commands. PositionChangedCommand
 * recomputes IsLastItem from Position, so it has to run after each Position change. Skip only
 * moves Position, and Close dismisses the modal page.
 */
using System.Collections.ObjectModel;
using MenuMakerDesktop.Common;
using MenuMakerDesktop.Resx;

namespace MenuMakerDesktop.ViewModels;

public class OnboardingViewModel : BaseViewModel
{
    ObservableCollection<OnboardingItem>? items;
    public ObservableCollection<OnboardingItem>? Items
    {
        get => items;
        set => SetProperty(ref items, value);
    }
    Command? skipCommand;
    public Command SkipCommand
    {
        get => skipCommand;
        set => SetProperty(ref skipCommand, value);
    }
    Command? closeCommand;
    public Command? CloseCommand
    {
        get => closeCommand;
        set => SetProperty(ref closeCommand, value);
    }
    Command? positionChangedCommand;
    public Command? PositionChangedCommand
    {
        get => positionChangedCommand;
        set => SetProperty(ref positionChangedCommand, value);
    }
    /// <summary>
    /// Set only by OnPositionChanged, so it holds the value from the last time that command ran.
    /// </summary>
    bool isLastItem;
    public bool IsLastItem
    {
        get => isLastItem;
        set => SetProperty(ref isLastItem, value);
    }
    /// <summary>
    /// Zero-based index into Items for the page currently shown.
    /// </summary>
    int position;
    public int Position
    {
        get => position;
        set => SetProperty(ref position, value);
    }
    string? image;
    public string? Image
    {
        get => image;
        set => SetProperty(ref image, value);
    }

    public OnboardingViewModel()
    {
        SkipCommand = new Command(async () => await OnSkipCommand());
        CloseCommand = new Command(async () => await OnCloseCommand());
        PositionChangedCommand = new Command(async () => await OnPositionChanged());

        // The platform name is compared as a string. On iOS the third page is ONBOARDING_4 with
        // fourth_onboard.png; on every other platform it is ONBOARDING_3 with third_onboard.png.
        // The other three pages are the same in both lists.
        if (DeviceInfo.Platform.ToString().Equals("iOS"))
            Items = new()
            {
                new()
                {
                    Description = AppResources.ONBOARDING_1,
                    Title = AppResources.OnboardingTitle,
                    ImageUrl = "first_onboard.png"
                },
                new()
                {
                    Description = AppResources.ONBOARDING_2,
                    Title = AppResources.OnboardingTitle,
                    ImageUrl = "second_onboard.png"
                },
                new()
                {
                    Description = AppResources.ONBOARDING_4,
                    ImageUrl = "fourth_onboard.png"
                },
                new()
                {
                    Description = AppResources.ONBOARDING_5,
                    ImageUrl = "fifth_onboard.png"
                }
            };
        else
            Items = new()
            {
                new()
                {
                    Description = AppResources.ONBOARDING_1,
                    Title = AppResources.OnboardingTitle,
                    ImageUrl = "first_onboard.png"
                },
                new()
                {
                    Description = AppResources.ONBOARDING_2,
                    Title = AppResources.OnboardingTitle,
                    ImageUrl = "second_onboard.png"
                },
                new()
                {
                    Description = AppResources.ONBOARDING_3,
                    ImageUrl = "third_onboard.png"
                },
                new()
                {
                    Description = AppResources.ONBOARDING_5,
                    ImageUrl = "fifth_onboard.png"
                }
            };
    }

    async Task OnCloseCommand()
    {
        // Removes the top modal page from the navigation stack of the shell's current page.
        await AppShell.Current.CurrentPage.Navigation.PopModalAsync();
    }

    async Task OnPositionChanged()
    {
        // Items?.Count - 1 is a nullable int, so if Items is null the comparison is false. With
        // four items, Position 3 gives true and Position 2 gives false.
        IsLastItem = Position == (Items?.Count - 1);
    }

    async Task OnSkipCommand()
    {
        // With four items this sets Position to 3. IsLastItem changes only if
        // PositionChangedCommand runs afterwards.
        Position = Items.Count - 1;
    }
}

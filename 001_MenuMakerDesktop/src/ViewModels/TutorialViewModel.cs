/*
 * Drives an onboarding carousel. The constructor fills nine items, each pairing a resource
 * description with an image, and wires three commands. Close navigates the shell to the absolute
 * route //menus, while Skip navigates to the relative route tutorial. PositionChangedCommand reads
 * Position, so the bound Position must already hold the new index when the command runs; it then
 * updates IsLastItem. All property setters skip notification when the value is unchanged.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using MenuMakerDesktop.Common;
using MenuMakerDesktop.Data;
using MenuMakerDesktop.Resx;
using Microsoft.Maui.Controls;

namespace MenuMakerDesktop.ViewModels;

public class TutorialViewModel: BaseViewModel
{
    private ObservableCollection<OnboardingItem> items;
    private Command skipCommand;
    private Command closeCommand;
    private Command positionChangedCommand;
    private bool isLastItem;
    private int position;

    public ObservableCollection<OnboardingItem> Items
    {
        get => this.items;
        set
        {
            // Compares references, so only assigning a different collection raises a change; edits
            // to the current collection do not pass through this setter.
            if (this.items == value)
            {
                return;
            }

            this.items = value;
            this.OnPropertyChanged();
        }
    }

    public Command SkipCommand
    {
        get => this.skipCommand;
        set
        {
            if (this.skipCommand == value)
            {
                return;
            }

            this.skipCommand = value;
            this.OnPropertyChanged();
        }
    }

    public Command CloseCommand
    {
        get => this.closeCommand;
        set
        {
            if (this.closeCommand == value)
            {
                return;
            }

            this.closeCommand = value;
            this.OnPropertyChanged();
        }
    }

    public Command PositionChangedCommand
    {
        get => this.positionChangedCommand;
        set
        {
            if (this.positionChangedCommand == value)
            {
                return;
            }

            this.positionChangedCommand = value;
            this.OnPropertyChanged();
        }
    }

    public bool IsLastItem
    {
        get => this.isLastItem;
        set
        {
            if (this.isLastItem == value)
            {
                return;
            }

            this.isLastItem = value;
            this.OnPropertyChanged();
        }
    }

    public int Position
    {
        get => this.position;
        set
        {
            if (this.position == value)
            {
                return;
            }

            this.position = value;
            this.OnPropertyChanged();
        }
    }

    public TutorialViewModel()
    {
        // Nine items make the last valid Position 8, which OnPositionChanged derives from
        // Items.Count.
        this.Items = new ObservableCollection<OnboardingItem>
        {
            new() { Description = AppResources.ONBOARDING_1, ImageUrl = MenuImageData.OnboardingImage1 },
            new() { Description = AppResources.ONBOARDING_2, ImageUrl = MenuImageData.OnboardingImage2 },
            new() { Description = AppResources.ONBOARDING_3, ImageUrl = MenuImageData.OnboardingImage3 },
            new() { Description = AppResources.ONBOARDING_4, ImageUrl = MenuImageData.OnboardingImage4 },
            new() { Description = AppResources.ONBOARDING_5, ImageUrl = MenuImageData.OnboardingImage5 },
            new() { Description = AppResources.ONBOARDING_6, ImageUrl = MenuImageData.OnboardingImage6 },
            new() { Description = AppResources.ONBOARDING_7, ImageUrl = MenuImageData.OnboardingImage7 },
            new() { Description = AppResources.ONBOARDING_8, ImageUrl = MenuImageData.OnboardingImage8 },
            new() { Description = AppResources.ONBOARDING_9, ImageUrl = MenuImageData.OnboardingImage9 },
        };

        this.CloseCommand = new Command(() => this.Close());
        this.SkipCommand = new Command(() => this.ShowTutorial());
        this.PositionChangedCommand = new Command(() => this.OnPositionChanged());
    }

    private async void Close()
    {
        await Shell.Current.GoToAsync("//menus");
    }

    private async void ShowTutorial()
    {
        await Shell.Current.GoToAsync("tutorial");
    }

    /// <summary>
    /// Keeps IsLastItem in step with the carousel position and turns it on after a pause on any
    /// page but the first.
    /// </summary>
    private async void OnPositionChanged()
    {
        var positionIsFirstItem = this.Position == 0;
        var positionIsLastItem = this.Position == this.Items.Count - 1;

        // The flag is only rewritten when it is already set or the last page is reached. For
        // example, moving from 8 back to 3 resets it to false, and reaching 8 sets it to true.
        if (this.IsLastItem || positionIsLastItem)
        {
            this.IsLastItem = positionIsLastItem;
        }

        // On any page but the first, the flag becomes true after 4.5 seconds. The wait is not
        // cancelled, so a move back to page 0 within that window still ends with IsLastItem true.
        if (!positionIsFirstItem)
        {
            await Task.Delay(4500);
            this.IsLastItem = true;
        }
    }
}

/*
 * Loads the plans on every appearance and closes the page when a ClosePopup message reaches the
 * app's bus.
 */
using MenuMakerDesktop.Common;
using MenuMakerDesktop.ViewModels;

namespace MenuMakerDesktop.Views;

/// <summary>The plans and the purchase; it closes when its view model asks (ClosePopup).</summary>
public partial class SubscriptionView : ContentPage
{
    public SubscriptionView()
    {
        InitializeComponent();
        BindingContext = new SubscriptionViewModel();
        WeakReferenceMessengerT.Main.Register(this, MessageKeys.ClosePopup, async () =>
        {
            // Without this check, a ClosePopup arriving after the page left the modal stack would
            // pop some other modal page instead.
            if (Navigation.ModalStack.Contains(this))
                await Navigation.PopModalAsync();
        });
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        ((SubscriptionViewModel)BindingContext).Load();
    }
}

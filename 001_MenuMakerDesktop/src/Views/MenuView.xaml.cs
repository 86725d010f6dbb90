using MenuMakerDesktop.ViewModels;

namespace MenuMakerDesktop.Views;

/// <summary>The gallery: the saved menus, and the templates and paper sizes a new menu starts from.</summary>
public partial class MenuView : ContentPage
{
    public MenuView()
    {
        InitializeComponent();
        BindingContext = new MenusViewModel(MenuList);
    }

    async void OnSubscriptionClicked(object sender, EventArgs e) =>
        await Navigation.PushModalAsync(new SubscriptionView());
}

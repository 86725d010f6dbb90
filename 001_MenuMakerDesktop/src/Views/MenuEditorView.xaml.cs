using MenuMakerDesktop.ViewModels;
using Menu = MenuMakerDesktop.Entities.Menu;

namespace MenuMakerDesktop.Views;

public partial class MenuEditorView : ContentPage
{
    public MenuEditorView(Menu menu)
    {
        InitializeComponent();
        BindingContext = new MenuEditorViewModel(menu);
    }

    protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
    {
        // Leaving the page by any navigation closes the editor's view model.
        base.OnNavigatedFrom(args);
        ((MenuEditorViewModel)BindingContext).Close();
    }
}

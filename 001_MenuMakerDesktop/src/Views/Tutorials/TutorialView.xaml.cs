using MenuMakerDesktop.ViewModels;

namespace MenuMakerDesktop.Views.Tutorials;

public partial class TutorialView : ContentPage
{
    public TutorialView()
    {
        InitializeComponent();
        // Each page gets a new view model of its own.
        BindingContext = new TutorialViewModel();
    }
}

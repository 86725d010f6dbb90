using MenuMakerDesktop.ViewModels;

namespace MenuMakerDesktop.Views;

/// <summary>The introduction shown over the gallery at the app's first start.</summary>
public partial class OnboardingView : ContentPage
{
    public OnboardingView()
    {
        InitializeComponent();
        BindingContext = new OnboardingViewModel();
    }
}

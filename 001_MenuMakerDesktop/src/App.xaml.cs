using MenuMakerDesktop.Views;

namespace MenuMakerDesktop;

public partial class App : Application
{
    const string OnboardingShownKey = "OnboardingShown";

    public App()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The window shows the shell; at the first start the onboarding is shown over it, modally.
    /// </summary>
    protected override Window CreateWindow(IActivationState activationState)
    {
        var window = new Window(new AppShell());
        if (!Preferences.Get(OnboardingShownKey, false))
        {
            Preferences.Set(OnboardingShownKey, true);
            window.Dispatcher.Dispatch(async () => await Shell.Current.Navigation.PushModalAsync(new OnboardingView()));
        }
        return window;
    }
}

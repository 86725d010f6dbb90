using MenuMakerDesktop.Views;
using MenuMakerDesktop.Views.Tutorials;

namespace MenuMakerDesktop;

public partial class AppShell : Shell
{
    /// <summary>
    /// Pages are reached by route name: FileView under its type name, the tutorial steps as
    /// "tutorial".
    /// </summary>
    public AppShell()
    {
        InitializeComponent();
        Routing.RegisterRoute(nameof(FileView), typeof(FileView));
        Routing.RegisterRoute("tutorial", typeof(TutorialStepsView));
    }
}

namespace MenuMakerDesktop.Views.Tutorials;

/// <summary>The tutorial's steps as text, where the tutorial's Skip leads.</summary>
public partial class TutorialStepsView : ContentPage
{
    public TutorialStepsView()
    {
        InitializeComponent();
    }
}

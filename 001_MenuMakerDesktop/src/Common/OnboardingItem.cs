using System.ComponentModel;

namespace MenuMakerDesktop.Common
{
    /// <summary>
    /// One onboarding slide; IsAnimationPlaying lets each slide start or stop its own animation.
    /// </summary>
    public class OnboardingItem : INotifyPropertyChanged
    {
        public string ImageUrl { set; private get; }
        public string Description { set; private get; }
        public bool IsAnimationPlaying { set; private get; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}

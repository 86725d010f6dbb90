/*
 * Holds one onboarding step: image, title, description and whether its animation is playing, with
 * PropertyChanged for binding.
 */
using System.ComponentModel;

namespace MenuMakerDesktop.Common
{
    public class OnboardingItem : INotifyPropertyChanged
    {
        public string ImageUrl { get; set; }
        public string Description { get; set; }
        public string Title { get; set; }
        public bool IsAnimationPlaying { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}

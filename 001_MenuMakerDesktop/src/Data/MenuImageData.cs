namespace MenuMakerDesktop.Data
{
    /// <summary>The images of the tutorial's slides.</summary>
    public static class MenuImageData
    {
        /// <summary>
        /// The slides are numbered from 1 to 9, and each constant's number matches its file's
        /// number.
        /// </summary>
        public const string OnboardingImage1 = "tutorial_1.png";
        public const string OnboardingImage2 = "tutorial_2.png";
        public const string OnboardingImage3 = "tutorial_3.png";
        public const string OnboardingImage4 = "tutorial_4.png";
        public const string OnboardingImage5 = "tutorial_5.png";
        public const string OnboardingImage6 = "tutorial_6.png";
        public const string OnboardingImage7 = "tutorial_7.png";
        public const string OnboardingImage8 = "tutorial_8.png";
        public const string OnboardingImage9 = "tutorial_9.png";
    }
}

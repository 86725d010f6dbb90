namespace MenuMakerDesktop.Common
{
    public enum MenuMakerControlState
    {
        /// <summary>
        /// Valid is the enum's default value (zero), so an unset state reads as Valid.
        /// </summary>
        Valid,
        Invalid
    }
}

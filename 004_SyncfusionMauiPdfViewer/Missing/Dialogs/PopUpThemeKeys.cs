namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The resource keys a dialog's frame, title and close button are bound to. Each key is the
    /// dialog's prefix followed by the member's name.
    /// </summary>
    internal sealed class PopUpThemeKeys
    {
        /// <summary>
        /// The prefix is fixed at construction, so every key of one instance shares it.
        /// </summary>
        readonly string prefix;

        internal PopUpThemeKeys(string prefix)
        {
            this.prefix = prefix;
        }

        /// <summary>
        /// nameof yields the member's own name, so the prefix "MessageDialog" gives
        /// "MessageDialogBackgroundColor". Renaming a member changes its key.
        /// </summary>
        internal string BackgroundColor => this.prefix + nameof(this.BackgroundColor);

        internal string BorderThickness => this.prefix + nameof(this.BorderThickness);

        internal string BorderColor => this.prefix + nameof(this.BorderColor);

        internal string TitleLabelFontFamily => this.prefix + nameof(this.TitleLabelFontFamily);

        internal string TitleLabelFontSize => this.prefix + nameof(this.TitleLabelFontSize);

        internal string TitleLabelTextColor => this.prefix + nameof(this.TitleLabelTextColor);

        internal string CloseButtonBackgroundColor => this.prefix + nameof(this.CloseButtonBackgroundColor);

        internal string CloseButtonBorderColor => this.prefix + nameof(this.CloseButtonBorderColor);

        internal string CloseButtonBorderWidth => this.prefix + nameof(this.CloseButtonBorderWidth);

        internal string CloseButtonTextColor => this.prefix + nameof(this.CloseButtonTextColor);

        internal string CloseButtonFontFamily => this.prefix + nameof(this.CloseButtonFontFamily);

        internal string CloseButtonFontSize => this.prefix + nameof(this.CloseButtonFontSize);
    }
}

using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The hyperlink theme as the dialog applies it: font families as resource keys, the other
    /// values from the theme's fields.
    /// </summary>
    internal partial class HyperlinkThemeSettings
    {
        const string KeyPrefix = "HyperlinkNavigationAlertDialog";

        internal string OpenButtonFontFamily => KeyPrefix + "OpenButtonFontFamily";

        internal string CancelButtonFontFamily => KeyPrefix + "CancelButtonFontFamily";

        /// <summary>
        /// Gets the values of the dialog's frame, title and close button.
        /// </summary>
        internal HyperlinkPopUpThemeSettings PopUpThemeSettings => new HyperlinkPopUpThemeSettings(this);

        internal string LabelFontFamily => KeyPrefix + "DescriptionFontFamily";

        internal double LabelFontSize => this._dialogDescriptionFontSize;

        internal Color? LabelTextColor => this._dialogDescriptionTextColor;
    }

    /// <summary>
    /// The hyperlink theme's values for the dialog's frame, title and close button, read from the
    /// theme's fields; font families are resource keys.
    /// </summary>
    internal sealed class HyperlinkPopUpThemeSettings
    {
        readonly HyperlinkThemeSettings settings;

        internal HyperlinkPopUpThemeSettings(HyperlinkThemeSettings settings)
        {
            this.settings = settings;
        }

        internal Color? BackgroundColor => this.settings._dialogBackgroundColor;

        internal double BorderThickness => this.settings._dialogBorderThickness;

        internal Color? BorderColor => this.settings._dialogBorderColor;

        internal string TitleLabelFontFamily => "HyperlinkNavigationAlertDialogTitleFontFamily";

        internal double TitleLabelFontSize => this.settings._dialogTitleFontSize;

        internal Color? TitleLabelTextColor => this.settings._dialogTitleTextColor;

        internal Color? CloseButtonBackgroundColor => this.settings._closeButtonBackgroundColor;

        internal Color? CloseButtonBorderColor => this.settings._closeButtonIconBorderColor;

        internal double CloseButtonBorderWidth => this.settings._closeButtonIconBorderThickness;

        internal Color? CloseButtonTextColor => this.settings._closeButtonIconForegroundColor;

        internal string CloseButtonFontFamily => "HyperlinkNavigationAlertDialogCloseButtonFontFamily";

        internal double CloseButtonFontSize => this.settings._closeButtonFontSize;
    }
}

namespace Syncfusion.Maui.PdfViewer.Internal
{
    /// <summary>
    /// The keys of the theme resources that the dialogs look up; each key is its own name.
    /// </summary>
    internal static class PdfViewerThemeKeys
    {
        /// <summary>
        /// Each value equals its own name, so renaming a constant changes the resource key that is
        /// looked up. Any theme dictionary must then use the new name.
        /// </summary>
        internal const string CloseButtonBackgroundColor = nameof(CloseButtonBackgroundColor);
        internal const string CloseButtonCornerRadius = nameof(CloseButtonCornerRadius);
        internal const string CloseButtonIconBorderColor = nameof(CloseButtonIconBorderColor);
        internal const string CloseButtonIconBorderThickness = nameof(CloseButtonIconBorderThickness);
        internal const string CloseButtonIconFontFamily = nameof(CloseButtonIconFontFamily);
        internal const string CloseButtonIconForegroundColor = nameof(CloseButtonIconForegroundColor);
        internal const string CloseButtonIconSize = nameof(CloseButtonIconSize);
        internal const string CloseButtonMargin = nameof(CloseButtonMargin);
        internal const string CloseButtonPadding = nameof(CloseButtonPadding);
        internal const string CustomStampApplyButtonTextColor = nameof(CustomStampApplyButtonTextColor);
        internal const string CustomStampBackButtonTextColor = nameof(CustomStampBackButtonTextColor);
        internal const string CustomStampDialogApplyButtonBackgroundColor = nameof(CustomStampDialogApplyButtonBackgroundColor);
        internal const string CustomStampDialogBackgroundColor = nameof(CustomStampDialogBackgroundColor);
        internal const string FreeTextDialogCancelButtonBackgroundColor = nameof(FreeTextDialogCancelButtonBackgroundColor);
        internal const string FreeTextDialogCancelButtonBorderColor = nameof(FreeTextDialogCancelButtonBorderColor);
        internal const string FreeTextDialogCancelButtonBorderThickness = nameof(FreeTextDialogCancelButtonBorderThickness);
        internal const string FreeTextDialogCancelButtonCornerRadius = nameof(FreeTextDialogCancelButtonCornerRadius);
        internal const string FreeTextDialogCancelButtonFontFamily = nameof(FreeTextDialogCancelButtonFontFamily);
        internal const string FreeTextDialogCancelButtonTextColor = nameof(FreeTextDialogCancelButtonTextColor);
        internal const string FreeTextDialogNormalBackgroundColor = nameof(FreeTextDialogNormalBackgroundColor);
        internal const string FreeTextDialogSaveButtonBackgroundColor = nameof(FreeTextDialogSaveButtonBackgroundColor);
        internal const string FreeTextDialogSaveButtonBorderColor = nameof(FreeTextDialogSaveButtonBorderColor);
        internal const string FreeTextDialogSaveButtonBorderThickness = nameof(FreeTextDialogSaveButtonBorderThickness);
        internal const string FreeTextDialogSaveButtonCornerRadius = nameof(FreeTextDialogSaveButtonCornerRadius);
        internal const string FreeTextDialogSaveButtonFontFamily = nameof(FreeTextDialogSaveButtonFontFamily);
        internal const string FreeTextDialogSaveButtonTextColor = nameof(FreeTextDialogSaveButtonTextColor);
        internal const string HyperlinkNavigationAlertDialogCancelButtonBackgroundColor = nameof(HyperlinkNavigationAlertDialogCancelButtonBackgroundColor);
        internal const string HyperlinkNavigationAlertDialogCancelButtonBorderColor = nameof(HyperlinkNavigationAlertDialogCancelButtonBorderColor);
        internal const string HyperlinkNavigationAlertDialogCancelButtonTextColor = nameof(HyperlinkNavigationAlertDialogCancelButtonTextColor);
        internal const string HyperlinkNavigationAlertDialogOpenButtonBackgroundColor = nameof(HyperlinkNavigationAlertDialogOpenButtonBackgroundColor);
        internal const string HyperlinkNavigationAlertDialogOpenButtonBorderColor = nameof(HyperlinkNavigationAlertDialogOpenButtonBorderColor);
        internal const string HyperlinkNavigationAlertDialogOpenButtonTextColor = nameof(HyperlinkNavigationAlertDialogOpenButtonTextColor);
        /// <summary>
        /// MessageDialogThemeSettings takes its colour keys from these names through nameof.
        /// </summary>
        internal const string MessageDialogNoButtonBackgroundColor = nameof(MessageDialogNoButtonBackgroundColor);
        internal const string MessageDialogNoButtonBorderColor = nameof(MessageDialogNoButtonBorderColor);
        internal const string MessageDialogNoButtonTextColor = nameof(MessageDialogNoButtonTextColor);
        internal const string MessageDialogYesButtonBackgroundColor = nameof(MessageDialogYesButtonBackgroundColor);
        internal const string MessageDialogYesButtonBorderColor = nameof(MessageDialogYesButtonBorderColor);
        internal const string MessageDialogYesButtonTextColor = nameof(MessageDialogYesButtonTextColor);
        internal const string PdfViewerDialogEditBoxBackground = nameof(PdfViewerDialogEditBoxBackground);
        internal const string PdfViewerDialogEditBoxTextColor = nameof(PdfViewerDialogEditBoxTextColor);
        internal const string SemiTransparentBackgroundColor = nameof(SemiTransparentBackgroundColor);
    }
}

namespace Syncfusion.Maui.PdfViewer.Helper
{
    /// <summary>
    /// The names the toolbar views give their strips.
    /// </summary>
    internal static class ToolbarNames
    {
        /// <summary>
        /// As with the theme keys, each value is its own name, so a rename changes the string.
        /// </summary>
        internal const string ScrollableToolbar = nameof(ScrollableToolbar);
        internal const string FixedToolbar = nameof(FixedToolbar);
        internal const string FixedToolbar2 = nameof(FixedToolbar2);
    }

    /// <summary>
    /// The icon names of the text markup tools.
    /// </summary>
    internal static class FrameworkElement
    {
        /// <summary>
        /// Each value is its own name, so a rename changes the string.
        /// </summary>
        internal const string HighlightIcon = nameof(HighlightIcon);
        internal const string UnderlineIcon = nameof(UnderlineIcon);
        internal const string StrikethroughIcon = nameof(StrikethroughIcon);
        internal const string SquigglyIcon = nameof(SquigglyIcon);
    }

    /// <summary>
    /// The direction a toolbar lays its items out in.
    /// </summary>
    internal enum ToolbarDirection
    {
        /// <summary>
        /// Horizontal is the enum's zero value, so a field that is never set reads Horizontal.
        /// </summary>
        Horizontal,
        Vertical
    }
}

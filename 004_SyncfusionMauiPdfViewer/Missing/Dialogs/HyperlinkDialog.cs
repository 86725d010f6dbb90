using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The theme values of the hyperlink dialog, which <see cref="HyperlinkThemeSettings"/> sets
    /// and resets. Colours are null until a theme gives one; sizes start at the values the theme
    /// reset puts back.
    /// </summary>
    internal partial class HyperlinkDialog
    {
        /// <summary>
        /// Each button has one value per state: normal, hover, pressed and disabled.
        /// </summary>
        internal Color? _openButtonTextColor;
        internal Color? _openButtonHoverTextColor;
        internal Color? _openButtonPressedTextColor;
        internal Color? _openButtonDisabledTextColor;
        internal Color? _openButtonBorderColor;
        internal Color? _openButtonHoverBorderColor;
        internal Color? _openButtonPressedBorderColor;
        internal Color? _openButtonDisabledBorderColor;
        /// <summary>
        /// Border thicknesses start at 1 in every state.
        /// </summary>
        internal double _openButtonBorderThickness = 1.0;
        internal double _openButtonHoverBorderThickness = 1.0;
        internal double _openButtonPressedBorderThickness = 1.0;
        internal double _openButtonDisabledBorderThickness = 1.0;
        internal Color? _openButtonBackgroundColor;
        internal Color? _openButtonHoverBackgroundColor;
        internal Color? _openButtonPressedBackgroundColor;
        internal Color? _openButtonDisabledBackgroundColor;
        /// <summary>
        /// The open and cancel buttons both start at font size 14 and corner radius 8.
        /// </summary>
        internal double _openButtonFontSize = 14.0;
        internal double _openButtonCornerRadius = 8.0;
        internal Color? _cancelButtonTextColor;
        internal Color? _cancelButtonHoverTextColor;
        internal Color? _cancelButtonPressedTextColor;
        internal Color? _cancelButtonDisabledTextColor;
        internal Color? _cancelButtonBorderColor;
        internal Color? _cancelButtonHoverBorderColor;
        internal Color? _cancelButtonPressedBorderColor;
        internal Color? _cancelButtonDisabledBorderColor;
        internal double _cancelButtonBorderThickness = 1.0;
        internal double _cancelButtonHoverBorderThickness = 1.0;
        internal double _cancelButtonPressedBorderThickness = 1.0;
        internal double _cancelButtonDisabledBorderThickness = 1.0;
        internal Color? _cancelButtonBackgroundColor;
        internal Color? _cancelButtonHoverBackgroundColor;
        internal Color? _cancelButtonPressedBackgroundColor;
        internal Color? _cancelButtonDisabledBackgroundColor;
        internal double _cancelButtonFontSize = 14.0;
        internal double _cancelButtonCornerRadius = 8.0;
        /// <summary>
        /// The close button has only normal, hover and pressed states; it has no disabled one.
        /// </summary>
        internal Color? _closeButtonIconBorderColor;
        internal Color? _closeButtonHoverIconBorderColor;
        internal Color? _closeButtonPressedIconBorderColor;
        internal double _closeButtonIconBorderThickness = 1.0;
        internal double _closeButtonHoverIconBorderThickness = 1.0;
        internal double _closeButtonPressedIconBorderThickness = 1.0;
        internal Color? _closeButtonBackgroundColor;
        internal Color? _closeButtonHoverBackgroundColor;
        internal Color? _closeButtonPressedBackgroundColor;
        /// <summary>
        /// The close button, title and description all start at font size 12.
        /// </summary>
        internal double _closeButtonFontSize = 12.0;
        internal Color? _closeButtonIconForegroundColor;
        internal Color? _closeButtonHoverIconForegroundColor;
        internal Color? _closeButtonPressedIconForegroundColor;
        internal double _dialogTitleFontSize = 12.0;
        internal Color? _dialogTitleTextColor;
        internal double _dialogDescriptionFontSize = 12.0;
        internal Color? _dialogDescriptionTextColor;
        /// <summary>
        /// The dialog starts with the same corner radius as its buttons.
        /// </summary>
        internal double _dialogCornerRadius = 8.0;
        internal Color? _dialogBackgroundColor;
        internal Color? _dialogBorderColor;
        internal double _dialogBorderThickness = 1.0;
    }
}

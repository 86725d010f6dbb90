using Syncfusion.Maui.Themes;
using Microsoft.Maui.Graphics;
using System.Runtime.CompilerServices;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Theme settings for the hyperlink dialog. Every property stores into an inherited field; the
    /// open and cancel button values the dialog applies can be read back too. Nothing here
    /// redraws, so a new value shows only where the dialog reads that field. Both theme handlers
    /// put every field back to the same defaults.
    /// </summary>
    internal partial class HyperlinkThemeSettings : HyperlinkDialog, IThemeElement
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HyperlinkThemeSettings"/> class.
        /// </summary>
        public HyperlinkThemeSettings() : base()
        {
        }

        #endregion

        #region Properties

        #region Open button

        /// <summary>
        /// Sets the open button text color
        /// </summary>
        internal Color? OpenButtonTextColor
        {
            // Open button colours come in four states: normal, hover, pressed and disabled. Each
            // state has its own text, border and background field, so setting only the normal one
            // leaves the other three as they were.
            get => _openButtonTextColor;
            set { _openButtonTextColor = value; }
        }

        /// <summary>
        /// Sets the open button hover text color
        /// </summary>
        internal Color? OpenButtonHoverTextColor
        {
            set { _openButtonHoverTextColor = value; }
        }

        /// <summary>
        /// Sets the open button pressed text color
        /// </summary>
        internal Color? OpenButtonPressedTextColor
        {
            set { _openButtonPressedTextColor = value; }
        }

        /// <summary>
        /// Sets the open button disabled text color
        /// </summary>
        internal Color? OpenButtonDisabledTextColor
        {
            set { _openButtonDisabledTextColor = value; }
        }

        /// <summary>
        /// Sets the open button border color
        /// </summary>
        internal Color? OpenButtonBorderColor
        {
            get => _openButtonBorderColor;
            set { _openButtonBorderColor = value; }
        }

        /// <summary>
        /// Sets the open button hover border color
        /// </summary>
        internal Color? OpenButtonHoverBorderColor
        {
            set { _openButtonHoverBorderColor = value; }
        }

        /// <summary>
        /// Sets the open button pressed border color
        /// </summary>
        internal Color? OpenButtonPressedBorderColor
        {
            set { _openButtonPressedBorderColor = value; }
        }

        /// <summary>
        /// Sets the open button disabled border color
        /// </summary>
        internal Color? OpenButtonDisabledBorderColor
        {
            set { _openButtonDisabledBorderColor = value; }
        }

        /// <summary>
        /// Sets the open button border thickness
        /// </summary>
        internal double OpenButtonBorderThickness
        {
            // Thickness values are plain doubles with no range check here, and the theme reset
            // puts all four back to 1.0.
            get => _openButtonBorderThickness;
            set { _openButtonBorderThickness = value; }
        }

        /// <summary>
        /// Sets the open button hover border thickness
        /// </summary>
        internal double OpenButtonHoverBorderThickness
        {
            set { _openButtonHoverBorderThickness = value; }
        }

        /// <summary>
        /// Sets the open button pressed border thickness
        /// </summary>
        internal double OpenButtonPressedBorderThickness
        {
            set { _openButtonPressedBorderThickness = value; }
        }

        /// <summary>
        /// Sets the open button disabled border thickness
        /// </summary>
        internal double OpenButtonDisabledBorderThickness
        {
            set { _openButtonDisabledBorderThickness = value; }
        }

        /// <summary>
        /// Sets the open button background color
        /// </summary>
        internal Color? OpenButtonBackgroundColor
        {
            // Background colours follow the same four-state pattern, and all four return to null
            // on a theme change.
            get => _openButtonBackgroundColor;
            set { _openButtonBackgroundColor = value; }
        }

        /// <summary>
        /// Sets the open button hover background color
        /// </summary>
        internal Color? OpenButtonHoverBackgroundColor
        {
            set { _openButtonHoverBackgroundColor = value; }
        }

        /// <summary>
        /// Sets the open button pressed background color
        /// </summary>
        internal Color? OpenButtonPressedBackgroundColor
        {
            set { _openButtonPressedBackgroundColor = value; }
        }

        /// <summary>
        /// Sets the open button disabled background color
        /// </summary>
        internal Color? OpenButtonDisabledBackgroundColor
        {
            set { _openButtonDisabledBackgroundColor = value; }
        }

        /// <summary>
        /// Sets the open button font size
        /// </summary>
        internal double OpenButtonFontSize
        {
            // This resets to 14.0 on a theme change, the same as the cancel button.
            get => _openButtonFontSize;
            set { _openButtonFontSize = value; }
        }

        /// <summary>
        /// Sets the open button corner radius
        /// </summary>
        internal double OpenButtonCornerRadius
        {
            // This resets to 8.0, the same radius the dialog itself gets.
            get => _openButtonCornerRadius;
            set { _openButtonCornerRadius = value; }
        }

        /// <summary>
        /// Sets the cancel button text color
        /// </summary>
        internal Color? CancelButtonTextColor
        {
            // The cancel button mirrors the open button field for field, with the same reset
            // values. A change to one set usually belongs in the other.
            get => _cancelButtonTextColor;
            set { _cancelButtonTextColor = value; }
        }

        /// <summary>
        /// Sets the cancel button hover text color
        /// </summary>
        internal Color? CancelButtonHoverTextColor
        {
            set { _cancelButtonHoverTextColor = value; }
        }

        /// <summary>
        /// Sets the cancel button pressed text color
        /// </summary>
        internal Color? CancelButtonPressedTextColor
        {
            set { _cancelButtonPressedTextColor = value; }
        }

        /// <summary>
        /// Sets the cancel button disabled text color
        /// </summary>
        internal Color? CancelButtonDisabledTextColor
        {
            set { _cancelButtonDisabledTextColor = value; }
        }

        /// <summary>
        /// Sets the cancel button border color
        /// </summary>
        internal Color? CancelButtonBorderColor
        {
            get => _cancelButtonBorderColor;
            set { _cancelButtonBorderColor = value; }
        }

        /// <summary>
        /// Sets the cancel button hover border color
        /// </summary>
        internal Color? CancelButtonHoverBorderColor
        {
            set { _cancelButtonHoverBorderColor = value; }
        }

        /// <summary>
        /// Sets the cancel button pressed border color
        /// </summary>
        internal Color? CancelButtonPressedBorderColor
        {
            set { _cancelButtonPressedBorderColor = value; }
        }

        /// <summary>
        /// Sets the cancel button disabled border color
        /// </summary>
        internal Color? CancelButtonDisabledBorderColor
        {
            set { _cancelButtonDisabledBorderColor = value; }
        }

        /// <summary>
        /// Sets the cancel button border thickness
        /// </summary>
        internal double CancelButtonBorderThickness
        {
            get => _cancelButtonBorderThickness;
            set { _cancelButtonBorderThickness = value; }
        }

        /// <summary>
        /// Sets the cancel button hover border thickness
        /// </summary>
        internal double CancelButtonHoverBorderThickness
        {
            set { _cancelButtonHoverBorderThickness = value; }
        }

        /// <summary>
        /// Sets the cancel button pressed border thickness
        /// </summary>
        internal double CancelButtonPressedBorderThickness
        {
            set { _cancelButtonPressedBorderThickness = value; }
        }

        /// <summary>
        /// Sets the cancel button disabled border thickness
        /// </summary>
        internal double CancelButtonDisabledBorderThickness
        {
            set { _cancelButtonDisabledBorderThickness = value; }
        }

        /// <summary>
        /// Sets the cancel button background color
        /// </summary>
        internal Color? CancelButtonBackgroundColor
        {
            get => _cancelButtonBackgroundColor;
            set { _cancelButtonBackgroundColor = value; }
        }

        /// <summary>
        /// Sets the cancel button hover background color
        /// </summary>
        internal Color? CancelButtonHoverBackgroundColor
        {
            set { _cancelButtonHoverBackgroundColor = value; }
        }

        /// <summary>
        /// Sets the cancel button pressed background color
        /// </summary>
        internal Color? CancelButtonPressedBackgroundColor
        {
            set { _cancelButtonPressedBackgroundColor = value; }
        }

        /// <summary>
        /// Sets the cancel button disabled background color
        /// </summary>
        internal Color? CancelButtonDisabledBackgroundColor
        {
            set { _cancelButtonDisabledBackgroundColor = value; }
        }

        /// <summary>
        /// Sets the cancel button font size
        /// </summary>
        internal double CancelButtonFontSize
        {
            get => _cancelButtonFontSize;
            set { _cancelButtonFontSize = value; }
        }

        /// <summary>
        /// Sets the cancel button corner radius
        /// </summary>
        internal double CancelButtonCornerRadius
        {
            get => _cancelButtonCornerRadius;
            set { _cancelButtonCornerRadius = value; }
        }

        #endregion

        #region Close Button

        /// <summary>
        /// Sets the close button icon border color
        /// </summary>
        internal Color? CloseButtonIconBorderColor
        {
            // The close button has normal, hover and pressed states only, with no disabled field.
            set { _closeButtonIconBorderColor = value; }
        }

        /// <summary>
        /// Sets the close button hover icon border color
        /// </summary>
        internal Color? CloseButtonHoverIconBorderColor
        {
            set { _closeButtonHoverIconBorderColor = value; }
        }

        /// <summary>
        /// Sets the close button pressed icon border color
        /// </summary>
        internal Color? CloseButtonPressedIconBorderColor
        {
            set { _closeButtonPressedIconBorderColor = value; }
        }

        /// <summary>
        /// Sets the close button icon border thickness
        /// </summary>
        internal double CloseButtonIconBorderThickness
        {
            // Like the other border thicknesses, all three close button states reset to 1.0.
            set { _closeButtonIconBorderThickness = value; }
        }

        /// <summary>
        /// Sets the close button hover icon border thickness
        /// </summary>
        internal double CloseButtonHoverIconBorderThickness
        {
            set { _closeButtonHoverIconBorderThickness = value; }
        }

        /// <summary>
        /// Sets the close button pressed icon border thickness
        /// </summary>
        internal double CloseButtonPressedIconBorderThickness
        {
            set { _closeButtonPressedIconBorderThickness = value; }
        }

        /// <summary>
        /// Sets the close button background color
        /// </summary>
        internal Color? CloseButtonBackgroundColor
        {
            // Close button background colours return to null on a theme change, like the icon
            // colours.
            set { _closeButtonBackgroundColor = value; }
        }

        /// <summary>
        /// Sets the close button hover background color
        /// </summary>
        internal Color? CloseButtonHoverBackgroundColor
        {
            set { _closeButtonHoverBackgroundColor = value; }
        }

        /// <summary>
        /// Sets the close button pressed background color
        /// </summary>
        internal Color? CloseButtonPressedBackgroundColor
        {
            set { _closeButtonPressedBackgroundColor = value; }
        }

        /// <summary>
        /// Sets the close button font size
        /// </summary>
        internal double CloseButtonFontSize
        {
            // This resets to 12.0, smaller than the 14.0 used by the open and cancel buttons.
            set { _closeButtonFontSize = value; }
        }

        /// <summary>
        /// Sets the close button icon foreground color
        /// </summary>
        internal Color? CloseButtonIconForegroundColor
        {
            // The icon foreground is held apart from the background colour, so the glyph and its
            // backing can be themed separately.
            set { _closeButtonIconForegroundColor = value; }
        }

        /// <summary>
        /// Sets the close button hover icon foreground color
        /// </summary>
        internal Color? CloseButtonHoverIconForegroundColor
        {
            set { _closeButtonHoverIconForegroundColor = value; }
        }

        /// <summary>
        /// Sets the close button pressed icon foreground color
        /// </summary>
        internal Color? CloseButtonPressedIconForegroundColor
        {
            set { _closeButtonPressedIconForegroundColor = value; }
        }

        #endregion

        #region Dialog Customization

        /// <summary>
        /// Sets the dialog title font size
        /// </summary>
        internal double DialogTitleFontSize
        {
            // Both the title and the description reset to 12.0.
            set { _dialogTitleFontSize = value; }
        }
        
        /// <summary>
        /// Sets the dialog title text color
        /// </summary>
        internal Color? DialogTitleTextColor
        {
            // These colours are nullable, and a theme change sets both the title and the
            // description colours back to null.
            set { _dialogTitleTextColor = value; }
        }

        /// <summary>
        /// Sets the dialog description font size
        /// </summary>
        internal double DialogDescriptionFontSize
        {
            set { _dialogDescriptionFontSize = value; }
        }

        /// <summary>
        /// Sets the dialog description text color
        /// </summary>
        internal Color? DialogDescriptionTextColor
        {
            set { _dialogDescriptionTextColor = value; }
        }

        /// <summary>
        /// Sets the dialog corner radius
        /// </summary>
        internal double DialogCornerRadius
        {
            // This resets to 8.0, matching the open and cancel buttons.
            set { _dialogCornerRadius = value; }
        }

        /// <summary>
        /// Sets the dialog background color
        /// </summary>
        internal Color? DialogBackgroundColor
        {
            set { _dialogBackgroundColor = value; }
        }

        /// <summary>
        /// Sets the dialog border color
        /// </summary>
        internal Color? DialogBorderColor
        {
            set { _dialogBorderColor = value; }
        }

        /// <summary>
        /// Sets the dialog border thickness
        /// </summary>
        internal double DialogBorderThickness
        {
            // This resets to 1.0, the same as every button border.
            set { _dialogBorderThickness = value; }
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Invoked when the common theme is changed
        /// </summary>
        /// <param name="oldTheme">The old theme.</param>
        /// <param name="newTheme">The new theme.</param>
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            // Colours return to null and sizes to fixed numbers, so any value set through the
            // setters is lost when the common theme changes.
            _openButtonTextColor = null;
            _openButtonHoverTextColor = null;
            _openButtonPressedTextColor = null;
            _openButtonDisabledTextColor = null;

            _openButtonBorderColor = null;
            _openButtonHoverBorderColor = null;
            _openButtonPressedBorderColor = null;
            _openButtonDisabledBorderColor = null;
            // After a reset all four open button states share the same border thickness, 1.0 each.
            _openButtonBorderThickness = 1.0;
            _openButtonHoverBorderThickness = 1.0;
            _openButtonPressedBorderThickness = 1.0;
            _openButtonDisabledBorderThickness = 1.0;

            _openButtonBackgroundColor = null;
            _openButtonHoverBackgroundColor = null;
            _openButtonPressedBackgroundColor = null;
            _openButtonDisabledBackgroundColor = null;
            // After a reset the open button text is 14.0, its corner radius 8.0 and its border 1.0
            // in every state.
            _openButtonFontSize = 14.0;
            _openButtonCornerRadius = 8.0;

            _cancelButtonTextColor = null;
            _cancelButtonHoverTextColor = null;
            _cancelButtonPressedTextColor = null;
            _cancelButtonDisabledTextColor = null;

            _cancelButtonBorderColor = null;
            _cancelButtonHoverBorderColor = null;
            _cancelButtonPressedBorderColor = null;
            _cancelButtonDisabledBorderColor = null;
            _cancelButtonBorderThickness = 1.0;
            _cancelButtonHoverBorderThickness = 1.0;
            _cancelButtonPressedBorderThickness = 1.0;
            _cancelButtonDisabledBorderThickness = 1.0;

            _cancelButtonBackgroundColor = null;
            _cancelButtonHoverBackgroundColor = null;
            _cancelButtonPressedBackgroundColor = null;
            _cancelButtonDisabledBackgroundColor = null;
            _cancelButtonFontSize = 14.0;
            _cancelButtonCornerRadius = 8.0;

            _closeButtonIconBorderColor = null;
            _closeButtonHoverIconBorderColor = null;
            _closeButtonPressedIconBorderColor = null;
            _closeButtonIconBorderThickness = 1.0;
            _closeButtonHoverIconBorderThickness = 1.0;
            _closeButtonPressedIconBorderThickness = 1.0;

            _closeButtonBackgroundColor = null;
            _closeButtonHoverBackgroundColor = null;
            _closeButtonPressedBackgroundColor = null;
            // After a reset the close button font is 12.0 and its icon border is 1.0 in every
            // state.
            _closeButtonFontSize = 12.0;

            _closeButtonIconForegroundColor = null;
            _closeButtonHoverIconForegroundColor = null;
            _closeButtonPressedIconForegroundColor = null;

            // After a reset both the title and the description text are 12.0, with an 8.0 corner
            // radius and a 1.0 border.
            _dialogTitleFontSize = 12.0;
            _dialogTitleTextColor = null;
            _dialogDescriptionFontSize = 12.0;
            _dialogDescriptionTextColor = null;
            _dialogCornerRadius = 8.0;
            _dialogBackgroundColor = null;
            _dialogBorderColor = null;
            _dialogBorderThickness = 1.0;
        }

        /// <summary>
        /// Invoked when the control theme is changed
        /// </summary>
        /// <param name="oldTheme">The old theme.</param>
        /// <param name="newTheme">The new theme.</param>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            // This has the same list and values as OnCommonThemeChanged. A field added to one
            // reset must be added to the other, or it would survive one kind of theme change but
            // not the other.
            _openButtonTextColor = null;
            _openButtonHoverTextColor = null;
            _openButtonPressedTextColor = null;
            _openButtonDisabledTextColor = null;

            _openButtonBorderColor = null;
            _openButtonHoverBorderColor = null;
            _openButtonPressedBorderColor = null;
            _openButtonDisabledBorderColor = null;
            _openButtonBorderThickness = 1.0;
            _openButtonHoverBorderThickness = 1.0;
            _openButtonPressedBorderThickness = 1.0;
            _openButtonDisabledBorderThickness = 1.0;

            _openButtonBackgroundColor = null;
            _openButtonHoverBackgroundColor = null;
            _openButtonPressedBackgroundColor = null;
            _openButtonDisabledBackgroundColor = null;
            _openButtonFontSize = 14.0;
            _openButtonCornerRadius = 8.0;

            _cancelButtonTextColor = null;
            _cancelButtonHoverTextColor = null;
            _cancelButtonPressedTextColor = null;
            _cancelButtonDisabledTextColor = null;

            _cancelButtonBorderColor = null;
            _cancelButtonHoverBorderColor = null;
            _cancelButtonPressedBorderColor = null;
            _cancelButtonDisabledBorderColor = null;
            _cancelButtonBorderThickness = 1.0;
            _cancelButtonHoverBorderThickness = 1.0;
            _cancelButtonPressedBorderThickness = 1.0;
            _cancelButtonDisabledBorderThickness = 1.0;

            _cancelButtonBackgroundColor = null;
            _cancelButtonHoverBackgroundColor = null;
            _cancelButtonPressedBackgroundColor = null;
            _cancelButtonDisabledBackgroundColor = null;
            _cancelButtonFontSize = 14.0;
            _cancelButtonCornerRadius = 8.0;

            _closeButtonIconBorderColor = null;
            _closeButtonHoverIconBorderColor = null;
            _closeButtonPressedIconBorderColor = null;
            _closeButtonIconBorderThickness = 1.0;
            _closeButtonHoverIconBorderThickness = 1.0;
            _closeButtonPressedIconBorderThickness = 1.0;

            _closeButtonBackgroundColor = null;
            _closeButtonHoverBackgroundColor = null;
            _closeButtonPressedBackgroundColor = null;
            _closeButtonFontSize = 12.0;

            _closeButtonIconForegroundColor = null;
            _closeButtonHoverIconForegroundColor = null;
            _closeButtonPressedIconForegroundColor = null;

            _dialogTitleFontSize = 12.0;
            _dialogTitleTextColor = null;
            _dialogDescriptionFontSize = 12.0;
            _dialogDescriptionTextColor = null;
            _dialogCornerRadius = 8.0;
            _dialogBackgroundColor = null;
            _dialogBorderColor = null;
            _dialogBorderThickness = 1.0;
        }

        #endregion
    }
}

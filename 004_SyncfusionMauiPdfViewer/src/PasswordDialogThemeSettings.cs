namespace Syncfusion.Maui.PdfViewer
{
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Graphics;
    using Syncfusion.Maui.Themes;

    /// <summary>
    /// The base class for password dialog theming.
    /// </summary>
    internal partial class PasswordDialogThemeSettings : PasswordDialog, IThemeElement
    {
        /// <summary>
        /// Sets the OK button text color.
        /// </summary>
        internal Color OkButtonTextColor
        {
            // These declarations repeat the ones in MessageDialogThemeSettings, and the two
            // classes declare them separately, so a change to one is not reflected in the other.
            get => okButtonTextColor;
            set
            {
                okButtonTextColor = value;
            }
        }

        /// <summary>
        /// Sets the OK button text color when hovering over it.
        /// </summary>
        internal Color OkButtonHoverTextColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the OK button text color when pressing it.
        /// </summary>
        internal Color OkButtonPressedTextColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the OK button text color when the button is in disabled state.
        /// </summary>
        internal Color OkButtonDisabledTextColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the password entry container background.
        /// </summary>
        internal Brush PasswordEntryContainerBackground
        {
            // The only Brush-typed property in either dialog. It takes a Brush rather than a
            // Color, so a plain color has to be wrapped, for example in a SolidColorBrush, and the
            // type also admits a gradient brush. Null can be assigned, as Brush is a reference
            // type.
            set
            {

            }
        }

        /// <summary>
        /// Sets the password entry error text font size.
        /// </summary>
        internal double PasswordEntryErrorTextFontSize
        {
            // Error text size and color are set independently of the entry's own text color.
            set
            {

            }
        }

        /// <summary>
        /// Sets the password entry error text color.
        /// </summary>
        internal Color PasswordEntryErrorTextColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the password entry stroke thickness when focused.
        /// </summary>
        internal double PasswordEntryFocusedStrokeThickness
        {
            // Focused and unfocused stroke thicknesses are separate values. A theme that wants the
            // outline to keep its width on focus has to assign the same number to both, for
            // example 1 and 1 rather than 2 and 1.
            set
            {

            }
        }

        /// <summary>
        /// Sets the password entry stroke thickness when not focused.
        /// </summary>
        internal double PasswordEntryUnFocusedStrokeThickness
        {
            // No range check: zero, negative and NaN values reach this setter unchanged.
            set
            {

            }
        }

        /// <summary>
        /// Sets the password entry outline corner radius.
        /// </summary>
        internal double PasswordEntryOutlineCornerRadius
        {
            // One double for the outline, not one value per corner.
            set
            {

            }
        }

        /// <summary>
        /// Sets the password entry stroke.
        /// </summary>
        internal Color PasswordEntryStroke
        {
            // The stroke is a single Color with no focused or unfocused variant, unlike the stroke
            // thickness above.
            set
            {

            }
        }

        /// <summary>
        /// Sets the password entry text color.
        /// </summary>
        internal Color PasswordEntryTextColor
        {
            // The entry text color is separate from the dialog title and description colors
            // further down.
            set
            {

            }
        }

        /// <summary>
        /// Sets the OK button border color.
        /// </summary>
        internal Color OkButtonBorderColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the OK button border color when hovering over it.
        /// </summary>
        internal Color OkButtonHoverBorderColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the OK button border color when pressing it.
        /// </summary>
        internal Color OkButtonPressedBorderColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the OK button border color when the button is in disabled state.
        /// </summary>
        internal Color OkButtonDisabledBorderColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the OK button border thickness.
        /// </summary>
        internal double OkButtonBorderThickness
        {
            // Thickness values are plain doubles with no validation in the setter.
            set
            {

            }
        }

        /// <summary>
        /// Sets the OK button border thickness when hovering over it.
        /// </summary>
        internal double OkButtonHoverBorderThickness
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the OK button border thickness when pressing it.
        /// </summary>
        internal double OkButtonPressedBorderThickness
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the OK button border thickness when the button is in disabled state.
        /// </summary>
        internal double OkButtonDisabledBorderThickness
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the OK button background color.
        /// </summary>
        internal Color OkButtonBackgroundColor
        {
            get => okButtonBackgroundColor;
            set
            {
                okButtonBackgroundColor = value;
            }
        }

        /// <summary>
        /// Sets the OK button background color when hovering over it.
        /// </summary>
        internal Color OkButtonHoverBackgroundColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the OK button background color when pressing it.
        /// </summary>
        internal Color OkButtonPressedBackgroundColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the OK button background color when the button is in disabled state.
        /// </summary>
        internal Color OkButtonDisabledBackgroundColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the OK button text font size.
        /// </summary>
        internal double OkButtonFontSize
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the OK button radius.
        /// </summary>
        internal double OkButtonCornerRadius
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the Cancel button text color.
        /// </summary>
        internal Color CancelButtonTextColor
        {
            // Cancel button properties mirror the OK button set one for one and are independent of
            // it. Matching both buttons means assigning both sets.
            set
            {

            }
        }

        /// <summary>
        /// Sets the Cancel button text color when hovering over it.
        /// </summary>
        internal Color CancelButtonHoverTextColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the Cancel button text color when pressing it.
        /// </summary>
        internal Color CancelButtonPressedTextColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the Cancel button text color when the button is in disabled state.
        /// </summary>
        internal Color CancelButtonDisabledTextColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the Cancel button border color.
        /// </summary>
        internal Color CancelButtonBorderColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the Cancel button border color when hovering over it.
        /// </summary>
        internal Color CancelButtonHoverBorderColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the Cancel button border color when pressing it.
        /// </summary>
        internal Color CancelButtonPressedBorderColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the Cancel button border color when the button is in disabled state.
        /// </summary>
        internal Color CancelButtonDisabledBorderColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the Cancel button border thickness.
        /// </summary>
        internal double CancelButtonBorderThickness
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the Cancel button border thickness when hovering over it.
        /// </summary>
        internal double CancelButtonHoverBorderThickness
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the Cancel button border thickness when pressing it.
        /// </summary>
        internal double CancelButtonPressedBorderThickness
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the Cancel button border thickness when the button is in disabled state.
        /// </summary>
        internal double CancelButtonDisabledBorderThickness
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the Cancel button background color.
        /// </summary>
        internal Color CancelButtonBackgroundColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the Cancel button background color when hovering over it.
        /// </summary>
        internal Color CancelButtonHoverBackgroundColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the Cancel button background color when pressing it.
        /// </summary>
        internal Color CancelButtonPressedBackgroundColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the Cancel button background color when the button is in disabled state.
        /// </summary>
        internal Color CancelButtonDisabledBackgroundColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the Cancel button text font size.
        /// </summary>
        internal double CancelButtonFontSize
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the Cancel button corner radius.
        /// </summary>
        internal double CancelButtonCornerRadius
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the close button icon border color.
        /// </summary>
        internal Color CloseButtonIconBorderColor
        {
            // Close button states stop at hover and pressed. There is no disabled variant as there
            // is for OK and Cancel.
            set
            {

            }
        }

        /// <summary>
        /// Sets the close button icon border color when hovering over it.
        /// </summary>
        internal Color CloseButtonHoverIconBorderColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the close button border color when pressing it.
        /// </summary>
        internal Color CloseButtonPressedIconBorderColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the close button icon border thickness.
        /// </summary>
        internal double CloseButtonIconBorderThickness
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the close button icon border thickness when hovering over it.
        /// </summary>
        internal double CloseButtonHoverIconBorderThickness
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the close button icon border thickness when pressing it.
        /// </summary>
        internal double CloseButtonPressedIconBorderThickness
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the close button background color.
        /// </summary>
        internal Color CloseButtonBackgroundColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the close button background color when hovering over it.
        /// </summary>
        internal Color CloseButtonHoverBackgroundColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the close button background color when pressing it.
        /// </summary>
        internal Color CloseButtonPressedBackgroundColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the close button text font size.
        /// </summary>
        internal double CloseButtonFontSize
        {
            // The close button font size has no hover or pressed counterpart, unlike its colors
            // and thicknesses.
            set
            {

            }
        }

        /// <summary>
        /// Sets the close button icon foreground color.
        /// </summary>
        internal Color CloseButtonIconForegroundColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the close button icon foreground color when hovering over it.
        /// </summary>
        internal Color CloseButtonHoverIconForegroundColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the close button icon foreground color when pressing it.
        /// </summary>
        internal Color CloseButtonPressedIconForegroundColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the dialog title font size.
        /// </summary>
        internal double DialogTitleFontSize
        {
            // Title and description font sizes and colors are independent of each other and of the
            // button font sizes.
            set
            {

            }
        }

        /// <summary>
        /// Sets the dialog title text color.
        /// </summary>
        internal Color DialogTitleTextColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the dialog description font size.
        /// </summary>
        internal double DialogDescriptionFontSize
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the dialog description text color.
        /// </summary>
        internal Color DialogDescriptionTextColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the dialog corner radius.
        /// </summary>
        internal double DialogCornerRadius
        {
            // The dialog-level radius, background and border are set separately from the password
            // entry outline radius and stroke above.
            set
            {

            }
        }

        /// <summary>
        /// Sets the dialog background color.
        /// </summary>
        internal Color DialogBackgroundColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the dialog border color.
        /// </summary>
        internal Color DialogBorderColor
        {
            set
            {

            }
        }

        /// <summary>
        /// Sets the dialog border thickness.
        /// </summary>
        internal double DialogBorderThickness
        {
            set
            {

            }
        }

        /// <summary>
        /// Called when the common theme changes.
        /// </summary>
        public void OnCommonThemeChanged(string? oldTheme, string? newTheme)
        {

        }

        /// <summary>
        /// Called when the control theme changes.
        /// </summary>
        public void OnControlThemeChanged(string? oldTheme, string? newTheme)
        {

        }
    }
}

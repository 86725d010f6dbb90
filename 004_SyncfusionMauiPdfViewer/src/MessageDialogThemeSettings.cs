namespace Syncfusion.Maui.PdfViewer
{
    using Microsoft.Maui.Graphics;
    using Syncfusion.Maui.Themes;

    /// <summary>
    /// The base class for message dialog theming.
    /// </summary>
    internal partial class MessageDialogThemeSettings : MessageDialog, IThemeElement
    {
        /// <summary>
        /// Sets the OK button text color.
        /// </summary>
        internal Color OkButtonTextColor
        {
            // Color is a reference type, so null can be assigned and this setter does not reject
            // it.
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
            // Hover, pressed and disabled states are separate properties. Assigning the plain text
            // color leaves them untouched, so a theme has to set each state it wants changed.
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
            // A plain double with no range check in the setter. Zero, negative values and NaN are
            // all accepted as given.
            set
            {

            }
        }

        /// <summary>
        /// Sets the OK button border thickness when hovering over it.
        /// </summary>
        internal double OkButtonHoverBorderThickness
        {
            // Each state thickness is its own value. A border meant to keep its width on hover
            // needs the same number here as in the plain thickness, for example 1 and 1 rather
            // than 1 and 2.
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
            // Font size is accepted as any double; nothing here clamps or validates it.
            set
            {

            }
        }

        /// <summary>
        /// Sets the OK button radius.
        /// </summary>
        internal double OkButtonCornerRadius
        {
            // A single double, so one radius is given rather than a separate value per corner.
            set
            {

            }
        }

        /// <summary>
        /// Sets the Cancel button text color.
        /// </summary>
        internal Color CancelButtonTextColor
        {
            // The Cancel button has its own full set of state properties, independent of the OK
            // button ones. Giving both buttons the same look means assigning both sets, value by
            // value.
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
            // Close button properties cover icon border, background and icon foreground with hover
            // and pressed states only. Unlike the OK and Cancel buttons, there is no disabled
            // variant to assign.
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
            // Unlike the close button colors and thicknesses above, the font size has no hover or
            // pressed counterpart.
            set
            {

            }
        }

        /// <summary>
        /// Sets the close button icon foreground color.
        /// </summary>
        internal Color CloseButtonIconForegroundColor
        {
            get => closeButtonIconForegroundColor;
            set
            {
                closeButtonIconForegroundColor = value;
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
            // Title and description each take a font size and a text color as separate properties,
            // so changing one leaves the others as they were.
            set
            {

            }
        }
    
        /// <summary>
        /// Sets the dialog title text color.
        /// </summary>
        internal Color DialogTitleTextColor
        {
            get => dialogTitleTextColor;
            set
            {
                dialogTitleTextColor = value;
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
            get => dialogDescriptionTextColor;
            set
            {
                dialogDescriptionTextColor = value;
            }
        }

        /// <summary>
        /// Sets the dialog corner radius.
        /// </summary>
        internal double DialogCornerRadius
        {
            // Dialog-level values (corner radius, background, border color and thickness) are set
            // separately from the button borders and radii above.
            set
            {

            }
        }

        /// <summary>
        /// Sets the dialog background color.
        /// </summary>
        internal Color DialogBackgroundColor
        {
            get => dialogBackgroundColor;
            set
            {
                dialogBackgroundColor = value;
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
            // Any double is accepted. The dialog border thickness is independent of the button
            // border thicknesses.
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

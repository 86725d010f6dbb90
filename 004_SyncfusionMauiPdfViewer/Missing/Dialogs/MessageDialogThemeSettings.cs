using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The values of the message dialog theme that the dialogs read, and the resource keys its
    /// buttons, frame and description are bound to.
    /// </summary>
    internal partial class MessageDialogThemeSettings
    {
        /// <summary>
        /// Keys built from the prefix read "MessageDialog" followed by the part's name, for example
        /// "MessageDialogNoButtonFontSize".
        /// </summary>
        const string KeyPrefix = "MessageDialog";

        /// <summary>
        /// These colours start null.
        /// </summary>
        Color? okButtonTextColor;

        Color? okButtonBackgroundColor;

        Color? dialogBackgroundColor;

        Color? dialogTitleTextColor;

        Color? dialogDescriptionTextColor;

        Color? closeButtonIconForegroundColor;

        /// <summary>
        /// The colour keys are the names of the constants in PdfViewerThemeKeys, so renaming a
        /// constant changes the key. The other keys are built from the prefix.
        /// </summary>
        internal string UINoButtonBackgroundColor => nameof(Internal.PdfViewerThemeKeys.MessageDialogNoButtonBackgroundColor);

        internal string UINoButtonTextColor => nameof(Internal.PdfViewerThemeKeys.MessageDialogNoButtonTextColor);

        internal string UINoButtonBorderColor => nameof(Internal.PdfViewerThemeKeys.MessageDialogNoButtonBorderColor);

        internal string UINoButtonFontFamily => KeyPrefix + "NoButtonFontFamily";

        internal string UINoButtonBorderThickness => KeyPrefix + "NoButtonBorderThickness";

        internal string UINoButtonCornerRadius => KeyPrefix + "NoButtonCornerRadius";

        internal string UINoButtonFontSize => KeyPrefix + "NoButtonFontSize";

        internal string UIYesButtonBackgroundColor => nameof(Internal.PdfViewerThemeKeys.MessageDialogYesButtonBackgroundColor);

        internal string UIYesButtonTextColor => nameof(Internal.PdfViewerThemeKeys.MessageDialogYesButtonTextColor);

        internal string UIYesButtonBorderColor => nameof(Internal.PdfViewerThemeKeys.MessageDialogYesButtonBorderColor);

        internal string UIYesButtonFontFamily => KeyPrefix + "YesButtonFontFamily";

        internal string UIYesButtonBorderThickness => KeyPrefix + "YesButtonBorderThickness";

        internal string UIYesButtonCornerRadius => KeyPrefix + "YesButtonCornerRadius";

        internal string UIYesButtonFontSize => KeyPrefix + "YesButtonFontSize";

        /// <summary>
        /// Gets the keys of the dialog's frame, title and close button.
        /// </summary>
        internal PopUpThemeKeys PopUpThemeSettings { get; } = new PopUpThemeKeys(KeyPrefix);

        /// <summary>
        /// The label keys use the Description names, so LabelFontFamily gives
        /// "MessageDialogDescriptionFontFamily".
        /// </summary>
        internal string LabelFontFamily => KeyPrefix + "DescriptionFontFamily";

        internal string LabelFontSize => KeyPrefix + "DescriptionFontSize";

        internal string LabelTextColor => KeyPrefix + "DescriptionTextColor";
    }
}

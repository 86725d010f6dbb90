using System;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// What the viewer's dialogs read and change on the viewer.
    /// </summary>
    public partial class CalvaRo
    {
        bool isStampDialogOpened;

        /// <summary>
        /// Gets or sets whether the custom stamp dialog is open. A change is announced through
        /// PropertyChanged, on which the dialog fills in its stamp text.
        /// </summary>
        internal bool IsStampDialogOpened
        {
            get => this.isStampDialogOpened;
            set
            {
                if (this.isStampDialogOpened != value)
                {
                    this.isStampDialogOpened = value;
                    this.OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets the name of the user, which a custom stamp is signed with.
        /// </summary>
        internal string CurrentUser => Environment.UserName;

        /// <summary>
        /// Gets or sets the layout of the custom stamp dialog, which the viewer keeps once made.
        /// </summary>
        internal CustomStampDialogLayout? CustomStampDialogLayout { get; set; }

        /// <summary>
        /// Gets the settings of the custom stamps: where the stamp being made comes from.
        /// </summary>
        internal CustomStampSettings PdfViewerCustomStampSettings => this.CustomStampSettings;

        /// <summary>
        /// Gets or sets whether the dialog that asks before a link opens is open.
        /// </summary>
        internal bool IsNavigationDialogOpened { get; set; }

        /// <summary>
        /// Gets or sets the address of the link the hyperlink dialog asks to open.
        /// </summary>
        internal string? HyperlinkUri { get; set; }

        /// <summary>
        /// Gets or sets whether a form field value changed since the document was saved.
        /// </summary>
        internal bool IsFormFieldValueChanged { get; set; }

        /// <summary>
        /// Gets or sets whether an annotation changed since the document was saved.
        /// </summary>
        internal bool IsAnnotationValueChanged { get; set; }

        /// <summary>
        /// Whether the viewer runs on a desktop: the device idiom says so.
        /// </summary>
        internal bool IsDesktopPlatform() => DeviceInfo.Idiom == DeviceIdiom.Desktop;

        /// <summary>
        /// Opens the link the hyperlink dialog asked about in the system's browser.
        /// </summary>
        internal void OpenHyperlink()
        {
            if (!string.IsNullOrEmpty(this.HyperlinkUri))
            {
                _ = Launcher.Default.OpenAsync(new Uri(this.HyperlinkUri));
            }
        }

        /// <summary>
        /// Makes the custom stamp the custom stamp dialog's layout shows, with the text given, and
        /// hands it to whoever waits for the layout's CustomStampCreated.
        /// </summary>
        internal void CreateCustomStampFromLayOut(string? stampText)
        {
            this.CustomStampDialogLayout?.CreateCustomStamp(stampText);
        }
    }
}

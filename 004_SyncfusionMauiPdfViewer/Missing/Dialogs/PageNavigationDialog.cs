using System;
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The content of the page navigation dialog (its title, description and page box), the
    /// colours its setters keep and the submitting of a page number.
    /// </summary>
    internal partial class PageNavigationDialog
    {
        // The colours the setters keep for ApplyDynamicStyles; zero alpha means unset.
        Color pageNavigationDialogBackgroundColor = Colors.Transparent;
        Color messageTextColor = Colors.Transparent;
        Color closeTextColor = Colors.Transparent;
        Color titleTextColor = Colors.Transparent;
        Color okButtonTextColor = Colors.Transparent;
        Color cancelButtonTextColor = Colors.Transparent;
        Color pageBoxNormalStateColor = Colors.Transparent;
        Color pageBoxFocusedStateColor = Colors.Transparent;
        Color pageBoxErrorStateColor = Colors.Transparent;
        Color okButtonBackgroundColor = Colors.Transparent;
        Color okButtonHoverBackgroundColor = Colors.Transparent;
        Color okButtonPressedBackgroundColor = Colors.Transparent;
        Color okButtonDisabledBackgroundColor = Colors.Transparent;
        Color cancelButtonBackgroundColor = Colors.Transparent;
        Color cancelButtonHoverBackgroundColor = Colors.Transparent;
        Color cancelButtonPressedBackgroundColor = Colors.Transparent;
        Color cancelButtonDisabledBackgroundColor = Colors.Transparent;

        DialogEntry? pageEntry;

        Label? descriptionLabel;

        /// <summary>
        /// Matches one character a page number cannot hold; the text changed handler removes the
        /// matches.
        /// </summary>
        string AllowedCharactersForPageNavigation => "[^0-9]";

        /// <summary>
        /// Gets or sets the last page number the dialog accepts: the page count of the document.
        /// </summary>
        internal int MaximumPage { get; set; }

        /// <summary>
        /// Gets the box the page number is typed in. Its first use builds the dialog's content
        /// round it.
        /// </summary>
        internal DialogEntry PageEntry => this.pageEntry ?? this.CreateContent();

        /// <summary>
        /// Gets the box whose text is the page number the dialog submits.
        /// </summary>
        internal DialogEntry EntryPageNumber => this.PageEntry;

        /// <summary>
        /// Gets or sets the text shown under the title.
        /// </summary>
        internal string? Description
        {
            get => this.descriptionLabel?.Text;
            set => this.descriptionLabel!.Text = value;
        }

        /// <summary>
        /// Gets the theme dictionaries merged into the dialog's resources.
        /// </summary>
        internal ICollection<ResourceDictionary> MergedDictionaries => this.Resources.MergedDictionaries;

        /// <summary>
        /// Opens the dialog with the page box focused.
        /// </summary>
        internal void ShowNavigationDialog()
        {
            this.IsOpen = true;
            this.PageEntry.Focus();
        }

        /// <summary>
        /// OK, then CANCEL.
        /// </summary>
        protected override List<View> CreateButtons() => new List<View> { CreatePopupButton("OK"), CreatePopupButton("CANCEL") };

        /// <summary>
        /// A page number from 1 to <see cref="MaximumPage"/> is submitted; any other text shows
        /// the page box's error and disables OK.
        /// </summary>
        void ExecuteOkCommand()
        {
            if (int.TryParse(this.PageEntry.Text, out int pageNumber) && pageNumber >= 1 && pageNumber <= this.MaximumPage)
            {
                this.PageNavigationSubmitted?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                this.PageEntry.HasError = true;
                (this.Buttons[0] as Button)!.IsEnabled = false;
            }
        }

        /// <summary>
        /// The title ("title"), the description ("desc") and the page box, found by those names.
        /// The title is the dialog's title label, so setting Title shows there.
        /// </summary>
        DialogEntry CreateContent()
        {
            this.pageEntry = new DialogEntry { Keyboard = Keyboard.Numeric, HeightRequest = 40 };
            var title = new Label { FontSize = 17, FontAttributes = FontAttributes.Bold };
            this.descriptionLabel = new Label { FontSize = 14 };
            var content = new VerticalStackLayout
            {
                Padding = new Thickness(16, 8),
                Spacing = 8,
                Children = { title, this.descriptionLabel, this.pageEntry.CreateLayout() },
            };
            RegisterNames(content, ("title", title), ("desc", this.descriptionLabel));
            this.TitleLabel = title;
            this.Content = content;
            return this.pageEntry;
        }
    }
}

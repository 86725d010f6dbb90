using System.Collections.Generic;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The header title, the bound description, the OK button and the shared styles of the page
    /// navigation error dialog.
    /// </summary>
    internal partial class PageNavigationErrorDialog
    {
        internal static readonly BindableProperty DescriptionProperty =
            BindableProperty.Create(nameof(Description), typeof(string), typeof(PageNavigationErrorDialog), string.Empty);

        /// <summary>
        /// The styles the popup dialogs share, and the text colour their description style takes.
        /// </summary>
        static readonly ResourceDictionary sharedResources = new ResourceDictionary
        {
            ["Description"] = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontSizeProperty, Value = 14d },
                    new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("TextColor") },
                    new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.WordWrap },
                },
            },
        };

        /// <summary>
        /// Gets or sets the message the dialog shows.
        /// </summary>
        internal string Description
        {
            get => (string)this.GetValue(DescriptionProperty);
            set => this.SetValue(DescriptionProperty, value);
        }

        /// <summary>
        /// Sets the title shown in the header.
        /// </summary>
        internal string HeaderTitle
        {
            set => ((Layout)this.Header).FindByName<Label>("title").Text = value;
        }

        /// <summary>
        /// Gets the resources the popup dialogs share. Using them from the dialog puts them in its
        /// resources, so the styles find the values they refer to.
        /// </summary>
        ResourceDictionary GlobalResourceDictionary
        {
            get
            {
                if (!this.Resources.MergedDictionaries.Contains(sharedResources))
                {
                    this.Resources.MergedDictionaries.Add(sharedResources);
                }

                return sharedResources;
            }
        }

        /// <summary>
        /// OK only.
        /// </summary>
        protected override List<View> CreateButtons() => new List<View> { CreatePopupButton("OK") };

        /// <summary>
        /// Keeps the room the button takes in the footer (its width and margins) as the button's
        /// PlatformWidthConstraint.
        /// </summary>
        void GetButtonWidth(Button button)
        {
            button.PlatformWidthConstraint = button.WidthRequest + button.Margin.HorizontalThickness;
        }
    }
}

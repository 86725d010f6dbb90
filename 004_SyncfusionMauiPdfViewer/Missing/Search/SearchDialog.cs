using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class SearchDialog
    {
        /// <summary>
        /// Builds the dialog: a header with the search text (shown as <see cref="SearchView"/> until
        /// tapped, then as <see cref="TextBox"/>) and its clear, search and close buttons; a
        /// separator; and a row with the match case option, the busy indicator or count, and the
        /// previous and next buttons.
        /// </summary>
        private void PopulateSearchDialog()
        {
            // Both fields refer to one entry control.
            this.textSearchBox = this.TextEntry;
            this.TextEntry.Placeholder = PdfViewerTextSearchDialogResources.SearchPlaceholder;
            // Completed fires when the entry's text is confirmed, for example by the return key.
            this.TextEntry.Completed += this.TextEntry_Completed;
            this.TextBox.Content = this.TextEntry;

            // The label stands in for the entry until it is tapped. The "PickerText", "Label" and
            // "Button" styles must already be in Resources, because the indexer throws on a
            // missing key.
            var searchViewLabel = new Label { Text = PdfViewerTextSearchDialogResources.SearchPlaceholder, Style = (Style)this.Resources["PickerText"] };
            this.SearchView = new HorizontalStackLayout { Spacing = 6, Padding = new Thickness(10, 0), Children = { searchViewLabel } };
            var searchViewTap = new TapGestureRecognizer();
            searchViewTap.Tapped += (s, e) => this.ShowTextBox();
            this.SearchView.GestureRecognizers.Add(searchViewTap);

            // Both views share one cell, so only the visible one shows. ShowTextBox hides the
            // label view.
            this.borderContentGrid = new Grid { Children = { this.SearchView, this.TextBox } };
            // The null-conditional call makes a press do nothing while the command is unset.
            this.clearButtonContainer = this.CreateButton("Clear", () => this.ClearTextCommand?.Execute(null));
            this.searchButtonContainer = this.CreateButton("Search", () => this.SearchCommand?.Execute(null));
            // The close button calls the handler directly, with this dialog as the sender.
            this.closeButtonContainer = this.CreateButton("\u2715", () => this.CloseButton_Clicked(this, EventArgs.Empty));
            this.buttonContentGrid = new Grid { ColumnSpacing = 4, ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Auto) } };
            this.buttonContentGrid.Add(this.clearButtonContainer, 0, 0);
            this.buttonContentGrid.Add(this.searchButtonContainer, 1, 0);
            this.buttonContentGrid.Add(this.closeButtonContainer, 2, 0);
            // The text area takes the remaining width, and the buttons keep their own widths.
            this.searchDialogHeaderLayout = new Grid { ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) } };
            this.searchDialogHeaderLayout.Add(this.borderContentGrid, 0, 0);
            this.searchDialogHeaderLayout.Add(this.buttonContentGrid, 1, 0);

            this.separatorRectangle = new Border { HeightRequest = 1, StrokeThickness = 1, Margin = new Thickness(0, 6) };

            var matchCaseCheckBox = new CheckBox { VerticalOptions = LayoutOptions.Center };
            matchCaseCheckBox.CheckedChanged += this.MatchCaseCheckBox_CheckedChanged;
            this.searchDialogOptionalLayout = new Grid { ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Star) } };
            this.searchDialogOptionalLayout.Add(matchCaseCheckBox, 0, 0);
            // The options row follows the text box's visibility, both now and on every change, so
            // it shows only while the text box does.
            this.searchDialogOptionalLayout.IsVisible = this.TextBox.IsVisible;
            this.TextBox.PropertyChanged += (s, e) =>
            {
                // IsVisible names the same property here as on the text box, since both inherit it
                // from VisualElement.
                if (e.PropertyName == nameof(IsVisible))
                {
                    this.searchDialogOptionalLayout.IsVisible = this.TextBox.IsVisible;
                }
            };

            this.SearchCount = new Label { Style = (Style)this.Resources["Label"], IsVisible = false };
            // The indicator runs from the start and is shown or hidden, never started or stopped.
            this.searchBusyIndicator = new ActivityIndicator { IsRunning = true, IsVisible = false, WidthRequest = 20, HeightRequest = 20 };
            this.addSearchBusyIndicatorContainer = new Border { StrokeThickness = 0, Content = this.searchBusyIndicator };
            this.GoToPreviousMatchCommand = new Command(this.GoToPreviousMatch);
            this.GoToNextMatchCommand = new Command(this.GoToNextMatch);
            this.previousSearchButtonContainer = this.CreateButton("\u2191", () => this.GoToPreviousMatchCommand.Execute(null));
            this.nextSearchButtonContainer = this.CreateButton("\u2193", () => this.GoToNextMatchCommand.Execute(null));
            this.searchDialogNextPrevious = new Grid { ColumnSpacing = 4, ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Auto) } };
            this.searchDialogNextPrevious.Add(this.previousSearchButtonContainer, 0, 0);
            this.searchDialogNextPrevious.Add(this.nextSearchButtonContainer, 1, 0);
            this.searchDialogTextEntryLayout = new Grid { ColumnSpacing = 8, ColumnDefinitions = { new ColumnDefinition(GridLength.Auto), new ColumnDefinition(GridLength.Auto) } };
            // The count and the busy indicator share one cell and are meant to show in turn.
            this.searchDialogTextEntryLayout.Add(this.SearchCount, 0, 0);
            this.searchDialogTextEntryLayout.Add(this.addSearchBusyIndicatorContainer, 0, 0);
            this.searchDialogTextEntryLayout.Add(this.searchDialogNextPrevious, 1, 0);
            this.searchDialogContents = new Grid { ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto) } };
            this.searchDialogContents.Add(this.searchDialogOptionalLayout, 0, 0);
            this.searchDialogContents.Add(this.searchDialogTextEntryLayout, 1, 0);

            this.searchDialogLayout = new Grid { RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) } };
            this.searchDialogLayout.Add(this.searchDialogHeaderLayout, 0, 0);
            this.searchDialogLayout.Add(this.separatorRectangle, 0, 1);
            this.searchDialogLayout.Add(this.searchDialogContents, 0, 2);
            this.dialogContainer = new Border { Padding = new Thickness(8), StrokeShape = new RoundRectangle { CornerRadius = 8 }, Content = this.searchDialogLayout };
            this.Content = this.dialogContainer;
            // This sizes the dialog once it is built. Without a parent it takes the full search
            // dialog width.
            this.OnSizeChanged();
        }

        /// <summary>A button in a border, which runs the action when clicked.</summary>
        private Border CreateButton(string text, Action action)
        {
            var button = new Button { Text = text, Style = (Style)this.Resources["Button"] };
            // Each click runs the action once. The border has no stroke and only rounds the
            // button's corners.
            button.Clicked += (s, e) => action();
            return new Border { StrokeThickness = 0, StrokeShape = new RoundRectangle { CornerRadius = 4 }, Content = button };
        }

        /// <summary>Swaps <see cref="SearchView"/> for the text box and shows the match case option.</summary>
        private void ShowTextBox()
        {
            this.SearchView.IsVisible = false;
            this.TextBox.IsVisible = true;
            // The label is added only once, so showing the text box again does not add it twice.
            if (!this.searchDialogOptionalLayout!.Children.Contains(this.matchCaseLabel))
            {
                this.searchDialogOptionalLayout.Add(this.matchCaseLabel, 1, 0);
            }

            // The layout is redone after the swap so the dialog measures the text box, not the
            // label view.
            this.OnSizeChanged();
            // Focus is set last, after the entry has been made visible.
            this.TextEntry.Focus();
        }

        /// <summary>The option takes the box's state, and the text in the entry is searched again with it.</summary>
        private void MatchCaseCheckBox_CheckedChanged(object? sender, CheckedChangedEventArgs e)
        {
            // Until a search helper exists, a change of the box is ignored and IsMatchCase keeps
            // its old value.
            if (this.searchHelper == null)
            {
                return;
            }

            this.IsMatchCase = e.Value;
            // With no text in the entry, only the option changes and nothing is searched.
            if (!string.IsNullOrEmpty(this.TextEntry.Text))
            {
                this.SearchText(this.TextEntry.Text);
            }
        }

        /// <summary>True on the phone platforms, whose dialog has no count or busy indicator to swap.</summary>
        private static bool OnPlatform()
        {
            return DeviceInfo.Platform == DevicePlatform.Android || DeviceInfo.Platform == DevicePlatform.iOS;
        }

        /// <summary>Fits the dialog to its parent's width, up to the search dialog width, and lays it out again.</summary>
        private void OnSizeChanged()
        {
            // A missing parent, or one not yet laid out whose width is -1, falls back to the full
            // dialog width. With a dialog width of 400, a parent 300 wide gives 300.
            var parentWidth = (this.Parent as VisualElement)?.Width ?? -1;
            this.WidthRequest = parentWidth > 0 ? Math.Min(parentWidth, ToolbarConstants.SearchDialogWidth) : ToolbarConstants.SearchDialogWidth;
            this.InvalidateMeasure();
        }

        private Style CreateTextInputLayoutTheme()
        {
            // A new style is built on each call, so changing one does not affect another.
            return new Style(typeof(SfTextInputLayout))
            {
                Setters =
                {
                    new Setter { Property = SfTextInputLayout.ErrorColorProperty, Value = Colors.Red },
                    new Setter { Property = VisualElement.MinimumWidthRequestProperty, Value = 200d },
                },
            };
        }

        private Style CreateLabelTheme()
        {
            return new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontSizeProperty, Value = 14d },
                    new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
                },
            };
        }

        private Style CreatePickerHeaderTextTheme()
        {
            return new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontSizeProperty, Value = 15d },
                    new Setter { Property = Label.VerticalTextAlignmentProperty, Value = TextAlignment.Center },
                    new Setter { Property = Label.TextColorProperty, Value = Colors.Gray },
                },
            };
        }

        private Style CreateButtonTheme()
        {
            return new Style(typeof(Button))
            {
                Setters =
                {
                    new Setter { Property = Button.BackgroundColorProperty, Value = Colors.Transparent },
                    new Setter { Property = Button.FontSizeProperty, Value = 14d },
                    new Setter { Property = Button.PaddingProperty, Value = new Thickness(10, 4) },
                    new Setter { Property = Button.MinimumHeightRequestProperty, Value = 32d },
                },
            };
        }

        private void AddShadow(Grid item)
        {
            item.Shadow = new Shadow { Brush = Colors.Black, Opacity = 0.12f, Radius = 4, Offset = new Point(0, 1) };
        }

        private void AddBorderShadow(Border item)
        {
            item.Shadow = new Shadow { Brush = Colors.Black, Opacity = 0.2f, Radius = 8, Offset = new Point(0, 2) };
        }

        private void ApplyDefaultLightTheme()
        {
            // The arguments follow ApplyTheme's order: background, text, secondary text, accent,
            // separator, error.
            this.ApplyTheme(Colors.White, Color.FromArgb("#1C1B1F"), Color.FromArgb("#49454F"), Color.FromArgb("#6750A4"), Color.FromArgb("#CAC4D0"), Color.FromArgb("#B3261E"));
        }

        private void ApplyDefaultDarkTheme()
        {
            this.ApplyTheme(Color.FromArgb("#2B2930"), Color.FromArgb("#E6E1E5"), Color.FromArgb("#CAC4D0"), Color.FromArgb("#D0BCFF"), Color.FromArgb("#49454F"), Color.FromArgb("#F2B8B5"));
        }

        private void ApplyMaterialLightTheme()
        {
            this.ApplyTheme(Colors.White, Color.FromArgb("#212121"), Color.FromArgb("#757575"), Color.FromArgb("#0078D7"), Color.FromArgb("#E0E0E0"), Color.FromArgb("#D32F2F"));
        }

        private void ApplyMaterialDarkTheme()
        {
            this.ApplyTheme(Color.FromArgb("#303030"), Colors.White, Color.FromArgb("#BDBDBD"), Color.FromArgb("#90CAF9"), Color.FromArgb("#616161"), Color.FromArgb("#EF9A9A"));
        }

        private void ApplyFluentDarkTheme()
        {
            this.ApplyTheme(Color.FromArgb("#292929"), Colors.White, Color.FromArgb("#C8C8C8"), Color.FromArgb("#479EF5"), Color.FromArgb("#3D3D3D"), Color.FromArgb("#F1707B"));
        }

        /// <summary>Gives the dialog's parts the theme's colors, and the containers their shadows.</summary>
        private void ApplyTheme(Color background, Color text, Color secondaryText, Color accent, Color separator, Color error)
        {
            this.SearchDialogBackgroundColor = background;
            this.SearchDialogSeparatorRectangleColor = separator;
            this.SearchDialogTitleTextColor = text;
            this.SearchDialogMatchCaseLabelTextColor = text;
            this.SearchDialogStatusLabelTextColor = secondaryText;
            this.SearchDialogTextEntryTextColor = text;
            this.SearchDialogTextEntryNormalColor = background;
            this.SearchDialogErrorTextColor = error;
            this.SearchDialogSearchBusyIndicatorColor = accent;
            this.SearchDialogSearchBusyIndicatorBackgroundColor = background;
            this.SearchDialogCloseButtonTextColor = background;
            this.SearchDialogClearButtonTextColor = background;
            this.SearchDialogSearchButtonTextColor = background;
            this.SearchDialogPreviousSearchButtonTextColor = background;
            this.SearchDialogNextSearchButtonTextColor = background;
            // This runs last, after every colour property of the theme is set.
            this.ApplyDynamicStyles();
        }
    }
}

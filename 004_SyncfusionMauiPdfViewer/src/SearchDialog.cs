/*
 * Provides the PDF viewer's text search dialog, a content view that builds its own input controls,
 * runs searches through a CalvaRo helper and shows the results. Typing is debounced with a
 * stopwatch and a one-shot 750 ms timer, while Enter or the search command searches at once or
 * steps to the next match when the text is unchanged. Three pieces of state decide what each
 * action does: currentSearchText, isSearchInProgress and searchTimer. Progress events from the
 * helper toggle the busy indicator, enable or disable the entry layout and raise NoMatchesFound.
 * SearchHelper must be assigned and OnInitialized called before typing triggers searches, and the
 * close button runs Clear before Reset, which detaches the handlers. Theme setters push colors
 * into child controls once those controls exist.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Themes;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Shapes;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a search dialog that appears when search text is performed in the PdfViewer.
    /// </summary>
#nullable enable
    internal partial class SearchDialog : ContentView, IThemeElement
    {
        #region Fields
        /// <summary>
        /// Raised through NotifyNoMatchesFound, both from UpdateStatus and from RefreshNavigation,
        /// when the helper reports zero occurrences for a finished search.
        /// </summary>
        internal event EventHandler NoMatchesFound;
        private Command? searchCommand;
        private Command? clearTextCommand;
        /// <summary>
        /// Stays null until SearchHelper is assigned. Search, navigation and status methods return
        /// early while it is null.
        /// </summary>
        private CalvaRo? searchHelper;
        /// <summary>
        /// A non-null stopwatch means a debounced search is pending. SearchText() stops it and sets
        /// it to null, and the timer callback then sees null and skips its search.
        /// </summary>
        private Stopwatch? searchTimer;
        private Grid? searchDialogLayout;
        private Grid? searchDialogContents;
        private Grid? searchDialogHeaderLayout;
        private Grid? searchDialogTextEntryLayout;
        private Grid? searchDialogOptionalLayout;
        private Grid? searchDialogNextPrevious;
        private Grid? originalLocatorContentGrid;
        private Label matchCaseLabel;
        /// <summary>
        /// True while the helper reports an unfinished search. It is set from progress events and
        /// from Show/HideBusyIndicator, and it blocks new searches in SearchText() and suppresses
        /// the no-match checks.
        /// </summary>
        private bool isSearchInProgress;
        private ActivityIndicator searchBusyIndicator;
        /// <summary>
        /// Set to true only in CloseButton_Clicked, to mark that the dialog was closed by the
        /// user's close button.
        /// </summary>
        internal bool isUserCloseSearchDialog;
        #endregion
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchDialog"/> class.
        /// </summary>
        public SearchDialog()
        {
            // Builds the resources, controls and commands first, so that the rest of the class can
            // assume TextBox and TextEntry exist.
            this.InitializeComponent();

            // Listening to its own PropertyChanged lets the SearchHelper setter, which raises
            // OnPropertyChanged, attach the progress handler to the newly assigned helper.
            this.PropertyChanged += SearchDialog_PropertyChanged;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the value of <see cref="CustomizedEntry"/>.
        /// </summary>
        public CustomizedEntry TextEntry
        {
            get; set;
        } = null!;

        /// <summary>
        /// Gets or sets the text box input.
        /// </summary>
        public SfTextInputLayout TextBox
        {
            get; private set;
        } = null!;

        /// <summary>
        /// Gets the current search text.
        /// </summary>
        public string? currentSearchText
        {
            // Holds the last non-empty text handed to Search. Comparing it with the entry text
            // decides between "next match" and "new search", and Clear resets it to null.
            get; private set;
        }

        /// <summary>
        /// Gets or sets the PDF viewer search helper object.
        /// </summary>
        public CalvaRo SearchHelper
        {
            // Returns null through the null-forgiving operator when no helper has been assigned
            // yet.
            get { return searchHelper!; }
            set
            {
                searchHelper = value;
                // OnPropertyChanged takes the caller member name, so the notification carries
                // "SearchHelper" and SearchDialog_PropertyChanged reacts to it.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the figure of the search view.
        /// </summary>
        public HorizontalStackLayout SearchView
        {
            get; set;
        } = null!;

        /// <summary>
        /// Gets or sets the figure of the search count label.
        /// </summary>
        public Label SearchCount
        {
            get; set;
        } = null!;

        /// <summary>
        /// Gets or sets the command that is run when the <b>Go to Next Search Match</b> button is pressed.
        /// </summary>
        public Command GoToNextMatchCommand
        {
            get; set;
        } = null!;

        /// <summary>
        /// Gets or sets the command that is run when the <b>Go to Previous Search Match</b> button is pressed.
        /// </summary>
        public Command GoToPreviousMatchCommand
        {
            get; set;
        } = null!;

        /// <summary>
        /// Gets or sets the command that is run when the <b>Search</b> button is pressed.
        /// </summary>
        public Command? SearchCommand
        {
            get { return searchCommand; }
            private set
            {
                searchCommand = value;
            }
        }

        /// <summary>
        /// Gets or sets the command that is run when the <b>Clear</b> button is pressed.
        /// </summary>
        public Command? ClearTextCommand
        {
            get { return clearTextCommand; }
            private set
            {
                clearTextCommand = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of <see cref="CheckBox"/>.
        /// </summary>
        public bool IsMatchCase
        {
            // True only when the criteria equal MatchCase exactly. The result is false whenever no
            // helper is set.
            get { return searchHelper != null && searchHelper.SearchCriteria == TextSearchOptions.MatchCase; }
            set
            {
                // Writes the criteria straight to the helper. A later search or next-match call
                // picks up the change; nothing here restarts the search.
                if (value)
                {
                    searchHelper.SearchCriteria = TextSearchOptions.MatchCase;
                }
                else
                {
                    searchHelper.SearchCriteria = TextSearchOptions.None;
                }
            }
        }
        #endregion

        #region Event handler          

        private void SearchDialog_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Only SearchHelper changes matter here; other property notifications on this view
            // pass through untouched.
            if(e.PropertyName == nameof(SearchHelper))
            {
                // Removing before adding keeps exactly one subscription when the same helper
                // instance is assigned more than once.
                this.SearchHelper.TextSearchProgress -= SearchHelperTextSearchProgress;
                this.SearchHelper.TextSearchProgress += SearchHelperTextSearchProgress;
            }
        }

        #endregion

        #region Private methods
#pragma warning disable CA1822 // Mark members as static
        /// <summary>
        /// Registers style resources, creates the outlined input layout and the entry, lays them
        /// out in PopulateSearchDialog, then creates the commands and the match-case label. TextBox
        /// starts hidden, and Clear swaps it back out for SearchView.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            Resources.Add("TextInputLayout", this.CreateTextInputLayoutTheme());
            Resources.Add("Label", this.CreateLabelTheme());
            Resources.Add("FontAttributes", FontAttributes.Bold);
            Resources.Add("PickerText", this.CreatePickerHeaderTextTheme());
            Resources.Add("Button", this.CreateButtonTheme());

            this.TextBox = new SfTextInputLayout()
            {
                Style = (Style)this.Resources["TextInputLayout"],
                AutoSize = AutoSizeMode.HeightAndWidth,
                BackgroundColor = Colors.Transparent,
                Stroke = Colors.Gray,
                StrokeThickness = 1,
                HintLabelStyle = new LabelStyle() { TextColor = Colors.Gray },
                ErrorLabelStyle = new LabelStyle() { TextColor = Colors.Red, FontSize = 8 },
                ContainerType = ContainerType.Outlined,
                OutlineCornerRadius = 4,
                InputViewPadding = new Thickness(5, 3, 5, 0),
                Margin = new Thickness(10, 0, 0, 0),
                Background = Colors.Transparent,
                HorizontalOptions = LayoutOptions.Fill,
                MinimumHeightRequest = 45,
                ShowHint = false,

            };

            this.TextEntry = new CustomizedEntry()
            {
                AccessibilityName = "PdfViewerSearchTextBox",
                MinimumHeightRequest = 45,
                MaximumWidthRequest = 275,
                MaximumHeightRequest = 55,
                HorizontalOptions = LayoutOptions.Fill,
                PlaceholderColor = (Color)(Application.Current!.RequestedTheme == AppTheme.Dark ? PdfViewerTextSearchDialogResources.DarkTextSearchPlaceholderColor : PdfViewerTextSearchDialogResources.LightTextSearchPlaceholderColor),
            };

            this.PopulateSearchDialog();

            this.SearchCommand = new Command(SearchText);
            this.ClearTextCommand = new Command(ClearText);

            this.TextBox.IsVisible = false;

            this.matchCaseLabel = new Label
            {
                Text = PdfViewerTextSearchDialogResources.MatchCase,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                AccessibilityName = "PdfViewerMatchCaseLabel",
                FontAttributes = FontAttributes.None,
                FontSize = 15,
            };
        }

#nullable enable
        /// <summary>
        /// Backs ClearTextCommand. Emptying the entry fires TextChanged, if it is subscribed, which
        /// runs UpdateStatus; the helper's highlights are then cleared. currentSearchText is left
        /// unchanged.
        /// </summary>
        private void ClearText()
        {
            this.TextEntry.Text = string.Empty;
            if (this!.searchHelper != null)
            {
                this!.searchHelper.ClearSearch();
            }
        }

        /// <summary>
        /// Backs SearchCommand and the entry's Completed event. For example, with entry "pdf" and
        /// currentSearchText "pdf" it moves to the next match; with entry "pdfs" it starts a new
        /// search, unless one is still running.
        /// </summary>
        private void SearchText()
        {
            if (this.searchTimer != null)
            {
                // ensure resetting existing search timer, so that last pending search text will be searched.
                this.searchTimer.Stop();
                // Cancels the pending debounced search, because this explicit search replaces it;
                // the timer callback sees null and does nothing.
                this.searchTimer = null;
            }

            string? text = this.TextEntry.Text;
            // Pressing search again on unchanged text navigates instead of re-running the search,
            // and unchanged empty text does nothing.
            if (this.currentSearchText == text)
            {
                if (text != string.Empty)
                {
                    this.GoToNextMatch();
                }
            }
            else
            {
                // A different text while a search is still running only swaps the count label for
                // the busy indicator; that text is not searched or queued.
                if (isSearchInProgress)
                {
                    if (!OnPlatform())
                    {
                        this.SearchCount.IsVisible = false;
                        this.searchBusyIndicator.IsVisible = true;
                    }

                    return;
                }
                // The count and busy-indicator visibility is toggled only when OnPlatform()
                // returns false, here and throughout the class.
                if (!OnPlatform())
                {
                    this.SearchCount.IsVisible = false;
                    this.searchBusyIndicator.IsVisible = true;
                }

                // Search records the text as currentSearchText and awaits the helper's search.
                this.Search(text);
            }
        }

        internal void NotifyNoMatchesFound()
        {
            this.NoMatchesFound?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Clear runs first, while TextChanged is still subscribed, so emptying the entry refreshes
        /// the status once; Reset then detaches the handlers and releases the layouts.
        /// </summary>
        private void CloseButton_Clicked(object? sender, EventArgs e)
        {
            this.isUserCloseSearchDialog = true;
            this.Clear();
            this.Reset();
        }

        /// <summary>
        /// Method for initializing the text entry of the search dialog.
        /// </summary>
        public void OnInitialized()
        {
            // Typing triggers debounced searches only after this call. Each call adds another
            // TextChanged subscription, and Reset removes one.
            this.TextEntry.TextChanged += this.TextEntry_TextChanged;
            this.TextEntry.Focus();
        }

        /// <summary>
        /// Pressing Enter in the entry behaves exactly like the search command.
        /// </summary>
        private void TextEntry_Completed(object? sender, EventArgs e)
        {
            this.SearchText();
        }

        /// <summary>
        /// Used by the debounce timer. Unlike the parameterless overload, it neither compares with
        /// currentSearchText nor stops when a search is running; it shows the busy indicator only
        /// when no search is in progress, then always calls Search.
        /// </summary>
        private void SearchText(string? text)
        {
            if (!isSearchInProgress)
            {
                if (!OnPlatform())
                {
                    this.SearchCount.IsVisible = false;
                    this.searchBusyIndicator.IsVisible = true;
                }
            }

            this.Search(text);
        }

        /// <summary>
        /// Asks the helper to move to the following occurrence, then refreshes the status; it does
        /// nothing while no helper is assigned.
        /// </summary>
        private void GoToNextMatch()
        {
            if (this.searchHelper == null)
            {
                return;
            }

            this.searchHelper.GoToNextMatch();

            this.UpdateStatus();
        }

        /// <summary>
        /// Mirror of GoToNextMatch that moves to the preceding occurrence.
        /// </summary>
        private void GoToPreviousMatch()
        {
            if (this.searchHelper == null)
            {
                return;
            }

            this.searchHelper.GoToPreviousMatch();

            this.UpdateStatus();
        }

        /// <summary>
        /// Clears the count text, then raises NoMatchesFound only when all four conditions hold:
        /// zero occurrences, no search running, a non-empty entry, and entry text equal to
        /// currentSearchText. For example, entry "abc", current "abc", 0 occurrences and a finished
        /// search raises the event. It ends by hiding both the count and the busy indicator.
        /// </summary>
        private void UpdateStatus()
        {
            if (this.searchHelper == null)
            {
                return;
            }

            // Update status based on the search occurrences
            this.ClearStatus();

            // A count of zero raises NoMatchesFound when the status is refreshed for the completed search of the entered text.
            if (this.searchHelper.SearchOccurrences == 0 && !this.isSearchInProgress && !string.IsNullOrEmpty(this.TextEntry.Text) && this.TextEntry.Text == this.currentSearchText)
            {
                this.NotifyNoMatchesFound();
            }

            // Update again after clearing the Status
            if (!OnPlatform())
            {
                this.SearchCount.IsVisible = false;
                this.searchBusyIndicator.IsVisible = false;
            }
        }

        private void ClearStatus()
        {
            this.SearchCount.Text = string.Empty;
        }

        /// <summary>
        /// Being async void, its callers cannot await the search; completion is observed only
        /// through TextSearchProgress events.
        /// </summary>
        private async void Search(string? text)
        {
            if (this.searchHelper == null)
            {
                return;
            }

            // Null or empty text returns before currentSearchText changes, so a later non-empty
            // text is still treated as new.
            if (string.IsNullOrEmpty(text) == true)
            {
                return;
            }

            // Runs before currentSearchText is updated, so the no-match check compares the new
            // entry text with the previous search text and normally does not fire here.
            this.UpdateStatus();

            // Set before awaiting, so a repeated Enter with the same text navigates instead of
            // starting a second search while the first is still running.
            this.currentSearchText = text;

            await this.searchHelper.PerformTextSearch(text!);
        }

        /// <summary>
        /// Updates the flag before RefreshNavigation so that its zero-occurrence check sees whether
        /// the search has finished. For example, an interim report sets the flag to true and skips
        /// the no-match branch, while the final report clears it and hides the busy indicator.
        /// </summary>
        private void SearchHelperTextSearchProgress(object? sender, TextSearchProgressEventArgs e)
        {
            isSearchInProgress = !e.IsSearchCompleted;
            this.RefreshNavigation();
            if (e.IsSearchCompleted)
            {
                isSearchInProgress = false;
                if (!OnPlatform())
                {
                    this.SearchCount.IsVisible = false;
                    this.searchBusyIndicator.IsVisible = false;
                }
            }
            else
            {
                isSearchInProgress = true;
            }
        }

        /// <summary>
        /// Runs on every progress report; NoMatchesFound is raised only once the search has
        /// completed with a count of zero. The text entry layout is enabled only while at least one occurrence
        /// exists.
        /// </summary>
        private void RefreshNavigation()
        {
            // Only a finished search with no occurrences raises the event and asks the helper to
            // reset its page data for text search; interim reports with zero occurrences fall
            // through.
            if (this.searchHelper!.SearchOccurrences <= 0 && !this.isSearchInProgress)
            {
                this.NotifyNoMatchesFound();
                // If Progressively search is stopped in between no overlay and no searched text pages are available. Bydefault enabled.
                // Disposing the Page text Collection

                this.searchHelper!.ResetPageforTextSearch();
            }
            if(this.searchDialogTextEntryLayout != null)
            {
                // The entry layout is enabled only while at least one occurrence exists, which
                // includes interim progress reports that still have none.
                this.searchDialogTextEntryLayout.IsEnabled = this.searchHelper!.SearchOccurrences > 0;
            }
        }

        /// <summary>
        /// Shows the count label; status visibility changes only when OnPlatform() returns false.
        /// </summary>
        private void ShowStatus()
        {
            if(!OnPlatform())
            {
                this.SearchCount.IsVisible = true;
            }
        }

        /// <summary>
        /// Method for hiding the status..
        /// </summary>
        public void HideStatus()
        {
            // Counterpart of ShowStatus, hiding the count label under the same platform condition.
            if (!OnPlatform())
            {
                this.SearchCount.IsVisible = false;
            }
        }

        /// <summary>
        /// Always clears the in-progress flag, but swaps the indicator for the count label only if
        /// the indicator exists and is currently visible.
        /// </summary>
        private void HideBusyIndicator()
        {
            isSearchInProgress = false;
            if (searchBusyIndicator != null && searchBusyIndicator.IsVisible)
            {
                if (!OnPlatform())
                {
                    this.SearchCount.IsVisible = true;
                    this.searchBusyIndicator.IsVisible = false;
                }
            }
        }

        /// <summary>
        /// Sets the in-progress flag even when the indicator has not been created; the visibility
        /// swap needs the indicator.
        /// </summary>
        private void ShowBusyIndicator()
        {
            isSearchInProgress = true;
            if (searchBusyIndicator != null)
            {
                if (!OnPlatform())
                {
                    this.SearchCount.IsVisible = false;
                    this.searchBusyIndicator.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// An emptied entry only refreshes the status. Other edits start at most one pending search
        /// per 750 ms window. For example, typing "a" at 0 ms starts the stopwatch and the timer;
        /// typing "ab" at 200 ms adds nothing, because the elapsed time is under 750; at 750 ms the
        /// callback searches "ab".
        /// </summary>
        private void TextEntry_TextChanged(object? sender, TextChangedEventArgs e)
        {
            if (this.TextEntry.Text == string.Empty)
            {
                this.UpdateStatus();
            }
            else
            {
                // A read-only entry, text equal to the last search, or a pending timer that has
                // run 750 ms or less all skip scheduling.
                if (!this.TextEntry.IsReadOnly && this.currentSearchText != this.TextEntry.Text && (this.searchTimer == null || this.searchTimer.Elapsed.TotalMilliseconds > 750))
                {
                    this.searchTimer = new Stopwatch();
                    this.searchTimer.Start();
                    // The callback returns false, so each timer fires once.
                    Device.StartTimer(
                        TimeSpan.FromMilliseconds(750),
                        () =>
                        {
                            // The timer callback may not run on the UI thread, and the body
                            // changes controls and starts a search, so it is posted to the main
                            // thread.
                            MainThread.BeginInvokeOnMainThread(
                                () =>
                                {
                                    // A null stopwatch means SearchText() already ran the search
                                    // explicitly, so this pending search is dropped.
                                    if (this.searchTimer != null && this.searchTimer.Elapsed.TotalMilliseconds >= 750)
                                    {
                                        this.searchTimer.Stop();
                                        this.searchTimer = null;
                                        if (!OnPlatform())
                                        {
                                            this.SearchCount.IsVisible = false;
                                            this.searchBusyIndicator.IsVisible = true;
                                        }

                                        // Reads the entry when the timer fires, so every keystroke
                                        // made during the wait is included.
                                        this.SearchText(this.TextEntry.Text);
                                    }
                                });
                            return false;
                        });
                }
            }
        }

        /// <summary>
        /// Resets the entry and currentSearchText so the next text counts as a new search. The
        /// helper's search is cleared, and SearchView shown again, only while TextBox is visible
        /// and a helper exists.
        /// </summary>
        private void Clear()
        {

            this.TextEntry.Text = string.Empty;
            this.currentSearchText = null;

            if (this.TextBox.IsVisible && this.searchHelper != null)
            {
                this.searchHelper.ClearSearch();

                this.TextBox.IsVisible = false;
                this.SearchView!.IsVisible = true;
            }

            if(this.searchDialogOptionalLayout != null)
            {
                // Removing the match-case label is harmless when the label is not a child of that
                // layout.
                this.searchDialogOptionalLayout.Children.Remove(this.matchCaseLabel);
            }

            this.OnSizeChanged();
        }

        /// <summary>
        /// Represents the method that is invoked when the search dialog is closed.
        /// </summary>
        public virtual async void Close()
        {
            // Fades out over 500 ms, then detaches itself; the removal happens only when the
            // parent is a Grid.
            if (this.Parent != null)
            {
                await this.FadeTo(0, 500);
                (this.Parent as Grid)?.Children.Remove(this);
            }
        }

        /// <summary>
        /// Detaches the helper's progress handler and the entry's TextChanged handler, stops and
        /// hides the busy indicator, and disposes the three layout grids that exist.
        /// </summary>
        private void Reset()
        {
            if (this.searchHelper != null)
            {
                this.searchHelper.TextSearchProgress -= SearchHelperTextSearchProgress;
            }

            this.TextEntry.TextChanged -= this.TextEntry_TextChanged;
            if(this.searchBusyIndicator != null)
            {
                this.searchBusyIndicator.IsRunning = false;
                this.searchBusyIndicator.IsVisible = false;
            }
            if (this.searchDialogHeaderLayout != null)
            {
                this.searchDialogHeaderLayout.Dispose();
            }
            if (this.searchDialogTextEntryLayout != null)
            {
                this.searchDialogTextEntryLayout.Dispose();
            }
            if (this.searchDialogOptionalLayout != null)
            {
                this.searchDialogOptionalLayout.Dispose();
            }
        }
        #endregion
        #region Themes

        private Border? separatorRectangle;
        private Grid? borderContentGrid;
        private Grid? buttonContentGrid;
        private Border? addSearchBusyIndicatorContainer;
        private Border? dialogContainer;
        private Border? closeButtonContainer;
        private Border? clearButtonContainer;
        private Border? searchButtonContainer;
        private Border? previousSearchButtonContainer;
        private Border? nextSearchButtonContainer;
        CustomizedEntry? textSearchBox;

        /// <summary>
        /// Each theme setter is write-only and does nothing until its target control exists, so
        /// colors applied before the controls are built are lost.
        /// </summary>
        internal Color? SearchDialogSeparatorRectangleColor
        {
            set
            {
                if (this.separatorRectangle != null)
                {
                    // The color goes to the separator Border's outline, not its fill.
                    this.separatorRectangle.Stroke = value;
                }
            }
        }

        internal Color? SearchDialogSearchBusyIndicatorColor
        {
            set
            {
                if (this.searchBusyIndicator != null)
                {
                    // SetValue assigns the color as a local value on the bindable property.
                    this.searchBusyIndicator.SetValue(ActivityIndicator.ColorProperty, value);
                }
            }
        }

        internal Color? SearchDialogSearchBusyIndicatorBackgroundColor
        {
            set
            {
                if (this.addSearchBusyIndicatorContainer != null)
                {
                    // Colors the Border that hosts the busy indicator, not the indicator itself.
                    this.addSearchBusyIndicatorContainer.SetValue(Border.BackgroundColorProperty, value);
                }
            }
        }

        internal Color? SearchDialogBackgroundColor
        {
            set
            {
                if (this.dialogContainer != null)
                {
                    // Fills the outer Border of the dialog.
                    this.dialogContainer.SetValue(Border.BackgroundColorProperty, value);
                }
            }
        }

        internal Color? SearchDialogTitleTextColor
        {
            set
            {
                if (this.matchCaseLabel != null)
                {
                    // Shares its target with SearchDialogMatchCaseLabelTextColor, so whichever is
                    // set last wins.
                    this.matchCaseLabel.SetValue(Label.TextColorProperty, value);
                }
            }
        }

        internal Color? SearchDialogTextEntryTextColor
        {
            set
            {
                if (this.TextEntry != null)
                {
                    // Sets the text color of the entry itself.
                    this.TextEntry.SetValue(Entry.TextColorProperty, value);
                }
            }
        }

        internal Color? SearchDialogTextEntryNormalColor
        {
            set
            {
                if (this.TextEntry != null)
                {
                    // This setter and the next two all write the entry's background, so the last
                    // one assigned determines the color.
                    this.TextEntry.SetValue(Entry.BackgroundColorProperty, value);
                }
            }
        }

        internal Color? SearchDialogTextEntryFocusedColor
        {
            set
            {
                if (this.TextEntry != null)
                {
                    this.TextEntry.SetValue(Entry.BackgroundColorProperty, value);
                }
            }
        }

        internal Color? SearchDialogCheckboxUncheckedColor
        {
            set
            {
                if (this.TextEntry != null)
                {
                    this.TextEntry.SetValue(Entry.BackgroundColorProperty, value);
                }
            }
        }

        internal Color? SearchDialogErrorTextColor
        {
            set
            {
                if (this.TextBox != null)
                {
                    this.TextBox.SetValue(SfTextInputLayout.ErrorColorProperty, value);
                    // Writes both the error color property and the error label style's text color,
                    // so both error visuals match.
                    this.TextBox.ErrorLabelStyle.TextColor = value;
                }
            }
        }

        internal Color? SearchDialogCloseButtonTextColor
        {
            set
            {
                if (this.closeButtonContainer != null)
                {
                    // Despite the name, this fills the close button's Border background.
                    this.closeButtonContainer.SetValue(Border.BackgroundColorProperty, value);
                }
            }
        }

        internal Color? SearchDialogClearButtonTextColor
        {
            set
            {
                if (this.clearButtonContainer != null)
                {
                    // Fills the clear button's Border background.
                    this.clearButtonContainer.SetValue(Border.BackgroundColorProperty, value);
                }
            }
        }

        internal Color? SearchDialogSearchButtonTextColor
        {
            set
            {
                if (this.searchButtonContainer != null)
                {
                    // Shares its target with SearchDialogSearchButtonDisabledTextColor; the later
                    // assignment wins.
                    this.searchButtonContainer.SetValue(Border.BackgroundColorProperty, value);
                }
            }
        }

        internal Color? SearchDialogPreviousSearchButtonTextColor
        {
            set
            {
                if (this.previousSearchButtonContainer != null)
                {
                    // Fills the previous-match button's Border background.
                    this.previousSearchButtonContainer.SetValue(Border.BackgroundColorProperty, value);
                }
            }
        }

        internal Color? SearchDialogNextSearchButtonTextColor
        {
            set
            {
                if (this.nextSearchButtonContainer != null)
                {
                    // Fills the next-match button's Border background.
                    this.nextSearchButtonContainer.SetValue(Border.BackgroundColorProperty, value);
                }
            }
        }

        internal Color? SearchDialogSearchButtonDisabledTextColor
        {
            set
            {
                if (this.searchButtonContainer != null)
                {
                    // Writes the same search button Border background as
                    // SearchDialogSearchButtonTextColor.
                    this.searchButtonContainer.SetValue(Border.BackgroundColorProperty, value);
                }
            }
        }

        internal Color? SearchDialogMatchCaseLabelTextColor
        {
            set
            {
                if (this.matchCaseLabel != null)
                {
                    // Sets the match-case label's text color, the same target as
                    // SearchDialogTitleTextColor.
                    this.matchCaseLabel.SetValue(Label.TextColorProperty, value);
                }
            }
        }

        internal Color? SearchDialogStatusLabelTextColor
        {
            set
            {
                if (this.SearchCount != null)
                {
                    // Colors the search count label.
                    this.SearchCount.SetValue(Label.TextColorProperty, value);
                }
            }
        }

        private void ApplyDynamicStyles()
        {
            // Adds a shadow to the entry layout and a border shadow to each button container and
            // to the dialog container; the null-conditional skips any container not yet created.
            searchDialogTextEntryLayout?.DoIfElementIsNotNull((item) => AddShadow(item));
            closeButtonContainer?.DoIfElementIsNotNull((item) => AddBorderShadow(item));
            clearButtonContainer?.DoIfElementIsNotNull((item) => AddBorderShadow(item));
            searchButtonContainer?.DoIfElementIsNotNull((item) => AddBorderShadow(item));
            previousSearchButtonContainer?.DoIfElementIsNotNull((item) => AddBorderShadow(item));
            nextSearchButtonContainer?.DoIfElementIsNotNull((item) => AddBorderShadow(item));
            dialogContainer?.DoIfElementIsNotNull((item) => AddBorderShadow(item));
        }

        /// <summary>
        /// Maps a theme key to a palette. The viewer's own key follows the app's light or dark
        /// theme, Material and Material3 keys share palettes, and the Fluent light key uses the
        /// default light palette. Any other key changes nothing.
        /// </summary>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            if (newTheme == PdfViewerTheme.PdfViewerThemeKey)
            {
                if (Application.Current!.RequestedTheme == AppTheme.Dark)
                {
                    ApplyDefaultDarkTheme();
                }
                else
                {
                    ApplyDefaultLightTheme();
                }
            }
            else if (newTheme == PdfViewerTheme.MaterialDarkThemeKey)
            {
                ApplyMaterialDarkTheme();
            }
            else if (newTheme == PdfViewerTheme.MaterialLightThemeKey)
            {
                ApplyMaterialLightTheme();
            }
            else if (newTheme == PdfViewerTheme.Material3DarkThemeKey)
            {
                ApplyMaterialDarkTheme();
            }
            else if (newTheme == PdfViewerTheme.Material3LightThemeKey)
            {
                ApplyMaterialLightTheme();
            }
            else if (newTheme == PdfViewerTheme.FluentDarkThemeKey)
            {
                ApplyFluentDarkTheme();
            }
            else if (newTheme == PdfViewerTheme.FluentLightThemeKey)
            {
                ApplyDefaultLightTheme();
            }
        }

        /// <summary>
        /// Chooses a palette from the app's requested theme alone: the default dark palette for
        /// dark, otherwise the Material light palette.
        /// </summary>
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            if (Application.Current!.RequestedTheme == AppTheme.Dark)
            {
                ApplyDefaultDarkTheme();
            }
            else
            {
                ApplyMaterialLightTheme();
            }
        }
        #endregion
    }

#nullable enable
}

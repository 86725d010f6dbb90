/*
 * Runs the text search bar. It has an entry whose Completed event starts an asynchronous search
 * through the viewer's TextSearchHelper, plus buttons for match case, more options, next and
 * previous match, and close. Toolbar slots are addressed by position: FocusEntry treats the first
 * child of slot 0 as the entry, slot 1 is the more-options toggle, slot 2 hosts a busy indicator
 * during a search, and slots 3 and 4 are hidden while a search runs. Setter-only properties keep
 * the match-case, text-entered and more-options flags in step with CalvaRo. The more-options flag
 * raises PropertyChanged, which this class handles itself to add or remove two items. Each new
 * search cancels the previous TextSearchResult, and completion triggers a toast.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Graphics.Internals;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class SearchToolbar : Toolbar,INotifyPropertyChanged
    {
        #region Field
        CalvaRo pdfViewer;
        /// <summary>
        /// Text of the last search started. Completed compares new text against it to skip an
        /// identical search, and the match-case toggle reruns it.
        /// </summary>
        string currentSearchText;
        /// <summary>
        /// Replaced by every ShowBusyIndicator call; HideBusyIndicator works on the latest one, so
        /// a Show must come before the first Hide.
        /// </summary>
        ActivityIndicator SearchBusyIndicator;
        bool isMatchCase = false;
        /// <summary>
        /// Result of the latest search; the previous result is cancelled before a new one is
        /// assigned.
        /// </summary>
        TextSearchResult SearchResult;
        bool _isMoreOptionsVisible = false;
        bool isTextEntered = false;
        #endregion

        #region Property
        /// <summary>
        /// The field changes before PropertyChanged fires, so Toolbar_PropertyChanged reads the new
        /// value; the viewer is updated last.
        /// </summary>
        public bool IsMoreOptionsVisible
        {
            set
            {
                if (_isMoreOptionsVisible != value)
                {
                    _isMoreOptionsVisible = value;
                    OnPropertyChanged("IsMoreOptionsVisible");
                    this.pdfViewer.IsMoreOptionsVisible = value;
                }
            }
        }

        /// <summary>
        /// Assigning the current value again does nothing, so the viewer is notified only of real
        /// changes.
        /// </summary>
        public bool IsTextEntered
        {
            set
            {
                if (isTextEntered != value)
                {
                    isTextEntered = value;
                    this.pdfViewer.IsTextEntered = value;
                }
            }
        }

        public bool IsMatchCase
        {
            set
            {
                if (isMatchCase != value)
                {
                    isMatchCase = value;
                    this.pdfViewer.IsMatchCase = value;
                }
            }
        }
        #endregion

        #region Event
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copying the delegate to a local first means a handler removed between the null check and
        /// the call cannot cause a null invoke.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(name));
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchToolbar"/> class.
        /// </summary>
        /// <param name="pdfviewer"></param>
        public SearchToolbar(CalvaRo pdfviewer)
        {
            this.Toolbar.Tapped += Toolbar_Tapped;
            this.Toolbar.Touched += Toolbar_Touch;
            this.Toolbar.LongPressed += Toolbar_LongPressed;
            // The toolbar listens to its own PropertyChanged, which is how changes to
            // IsMoreOptionsVisible reach Toolbar_PropertyChanged.
            this.PropertyChanged += Toolbar_PropertyChanged;
            this.pdfViewer = pdfviewer;
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Index 1 is the more-options toggle. Expanding adds two items (IDs MoreOptionsAction and
        /// DownAction) and collapsing removes those two.
        /// </summary>
        private void Toolbar_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "IsMoreOptionsVisible")
            {
                if (this._isMoreOptionsVisible)
                {

                    this.Toolbar.ToolbarItems[1].Text = "Hide more options";
                    this.Toolbar.ToolbarItems[1].Icon = "Vector/lessmoreoptions.svg";
                    this.Toolbar.Add(new SfToolbarItem() { StyleId = "ExpandMore", Text= "More Options view displayed", Icon = "Vector/expand.svg", ID = "MoreOptionsAction", IsVisible = true });            
                    this.Toolbar.Add(new SfToolbarItem() { StyleId = "Downwards", Icon = "Vector/nextsearchresult.svg", ID = "DownAction", IsVisible = false ,Text= "Go To Next Search Result"});
                    // Slot 2's caption reads next-result while expanded and switches back to
                    // previous-result on collapse.
                    this.Toolbar.ToolbarItemTextView[2].Text = "Go To Next Search Result";
                }
                else
                {
                    this.Toolbar.ToolbarItems[1].Text = "Show more options";
                    this.Toolbar.ToolbarItems[1].Icon = "Vector/showmoreoptions.svg";
                    // First throws when no item has the ID, so collapsing relies on an earlier
                    // expand having added both items.
                    this.Toolbar.Remove(this.Toolbar.ToolbarItemCollection.First(toolbarItem => toolbarItem.ID == "MoreOptionsAction"));
                    this.Toolbar.Remove(this.Toolbar.ToolbarItemCollection.First(toolbarItem => toolbarItem.ID == "DownAction"));
                    this.Toolbar.ToolbarItemTextView[2].Text = "Go To Previous Search Result";
                }
            }   
        }
        #endregion
        #region Event
        internal void FocusEntry()
        {
            // Focuses the first child of slot 0. AddItems calls this right after adding the search
            // entry item.
            this.Toolbar.ToolbarItemTextView[0].Children[0].Focus();
        }

        internal void UnfocusEntry()
        {
            this.Toolbar.ToolbarItemTextView[0].Children[0].Unfocus();
        }
        private void Toolbar_LongPressed(object? sender, ToolbarLongPressEventArgs e)
        {
            if (e.ToolbarItem.StyleId != null)
            {
                // Tooltips appear only for these five StyleIds. The index lookup returns the
                // pressed item itself and is used only to get its bounds.
                if (e.ToolbarItem.StyleId == "Previous" || e.ToolbarItem.StyleId == "Next" || e.ToolbarItem.StyleId == "ApplyFilter" || e.ToolbarItem.StyleId == "Close" || e.ToolbarItem.StyleId == "SendBack")
                {
                    Rect? itemRect = this.pdfViewer.GetBounds(
                           this.Toolbar.ToolbarItemCollection[this.Toolbar.ToolbarItemCollection.IndexOf(e.ToolbarItem as SfToolbarItem)]);

                    if (itemRect != null)
                        this.Toolbar.ManageTooltipView(e.ToolbarItem as SfToolbarItem, itemRect.Value);
                }
            }
        }

        private void Toolbar_Touch(object? sender, ToolbarTouchEventArgs e)
        {
            // The item with ID SearchEntry keeps full opacity when pressed; every other item dims
            // to 0.3. Any non-Pressed status restores opacity 1 for every item.
            if (e.Status == ToolbarTouchStatus.Pressed)
            {
                var item = e.ToolbarItem as ToolbarItem;
                if (item.ID != "SearchEntry")
                    item.Opacity = 0.3;             
            }
            else
            {
               var item=e.ToolbarItem as ToolbarItem;
                item.Opacity = 1;
            }
        }

        private void Toolbar_Tapped(object? sender, ToolbarTappedEventArgs e)
        {
            var item = e.ToolbarItem as SfToolbarItem;
            if (item == null) return;
            // A missing viewer, view model or search helper makes the tap a no-op.
            if (this.pdfViewer == null || this.pdfViewer.ViewModel == null || this.pdfViewer.ViewModel.TextSearchHelper == null) return;
            var textSearchHelper = this.pdfViewer.ViewModel.TextSearchHelper;
            if (item.StyleId != null)
            {
                switch (item.StyleId)
                {
                    case "Close":
                        // The entry is disposed before ToggleSearch runs, and in trial mode the
                        // trial alert follows.
                        textSearchHelper.SearchEntry.Dispose();
                        this.pdfViewer.ViewModel.ToggleSearch();
                        if (this.pdfViewer.ViewModel.IsTrial == true)
                        {
                            TrialDialog.Instance?.ShowTrialAlert();
                        }
                        break;
                    case "MatchAction":
                        // Goes through the property so that the viewer's flag changes too; the
                        // button background is #FFEDF3 while match case is on.
                        this.IsMatchCase = !this.isMatchCase;
                        item.BackgroundColor = this.isMatchCase ? Color.FromArgb("#FFEDF3") : Colors.Transparent;
                        // Without entered text or an earlier search, only the flag changes.
                        // Otherwise the running result is cancelled and the last text is searched
                        // again; for example, after a search for "pdf", turning match case on
                        // reruns "pdf" with MatchCase.
                        if (!isTextEntered || this.currentSearchText == null) return;
                        if (this.SearchResult != null)
                            this.SearchResult.Cancel();
                        this.pdfViewer.ViewModel.TextSearchHelper.SearchEntry.Dispose();
                        this.SearchText(currentSearchText);
                        break;
                    case "MoreOptions":
                        // The setter raises PropertyChanged, which adds or removes the two extra
                        // items.
                        this.IsMoreOptionsVisible = !this._isMoreOptionsVisible;
                        break;
                    case "Downwards":
                        // Both navigation cases do nothing until a search result exists.
                        this.GoToNextMatch();
                        break;
                    case "Upwards":
                        this.GoToPreviousMatch();
                        break;
                }
            }
        }
        #endregion

        #region Methods  
                
        internal void AddItems(Dictionary<string, (string name, Color color)> ToolbarIconsItems, bool isLeadingItems)
        {
            foreach (var item in ToolbarIconsItems)
            {
              
                // A ToolbarItem is held in an SfToolbarItem variable, so ToolbarItem derives from
                // SfToolbarItem.
                SfToolbarItem sfToolbarItem = new ToolbarItem();
                sfToolbarItem.ID = item.Key;
                // The search entry item gets no StyleId or icon, so the tap switch and the
                // long-press tooltip skip it.
                if (item.Value.name != Constants.SearchEntry)
                {
                    sfToolbarItem.StyleId = item.Value.name;
                    sfToolbarItem.Icon = item.Value.name + ".svg";
                }

                // Leading items go to the base toolbar and the rest go to the inner Toolbar.
                if (isLeadingItems)
                    base.Add(sfToolbarItem);
                else
                {
                    if(item.Value.name == "SearchEntry")
                    {
                        sfToolbarItem.HandlerChanged += SearchEntry_HandlerChanged;
                        Grid searchEntryGrid = new Grid();
                        searchEntryGrid.HorizontalOptions = LayoutOptions.Fill;
                        Entry searchEntry = new Entry();
                        searchEntry.ReturnType = ReturnType.Search;
                        searchEntry.HorizontalOptions = LayoutOptions.Start;
                        // The entry has a fixed width of 200 and Start alignment inside a grid
                        // that fills the slot; its text color comes from the dictionary entry.
                        searchEntry.WidthRequest = 200;
                        searchEntry.TextColor = item.Value.color;
                        searchEntry.Completed += this.SearchEntry_Completed;
                        searchEntry.Placeholder = "Search ";
                        searchEntry.TextChanged += this.SearchEntry_TextChanged;
                        searchEntry.FontSize = 16;
                        searchEntry.AutomationId = "SearchEntry";
                        searchEntryGrid.Children.Add(searchEntry); 
                        sfToolbarItem.ToolbarItemView = searchEntryGrid;
                        // Registers the entry with the search helper; Close and match case later
                        // dispose it through that reference.
                        pdfViewer.ViewModel.TextSearchHelper.SearchEntry = searchEntry;
                    }                             
                    this.Toolbar.Add(sfToolbarItem);
                    // The entry is focused once its item is in the toolbar.
                    if (item.Value.name == "SearchEntry")
                        this.FocusEntry();
                }
                    
            }
        }

        private void SearchEntry_HandlerChanged(object? sender, EventArgs e)
        {
            // TextChanged is subscribed again only when the sender is an Entry.
            var entry = (sender as Entry);
            if(entry != null)
            {
                entry.TextChanged += this.SearchEntry_TextChanged;
            }
        }

        private void SearchEntry_Completed(object? sender, EventArgs e)
        {
            // Pressing return with the same text as the last search does nothing; changed text
            // starts a new search.
            if(this.currentSearchText != (sender as Entry).Text)
            this.SearchText((sender as Entry).Text);
        }

        private void SearchEntry_TextChanged(object? sender, TextChangedEventArgs e)
        {
            var entry= sender as Entry;
            // Emptying the text clears the results, resets the page index to 0, cancels any
            // running search and hides slot 4. Any non-empty text shows slot 4 again and marks
            // text as entered.
            if (e.NewTextValue == "") {
                this.pdfViewer.TextSearchHelper.SearchResults.Clear();
                this.IsTextEntered = false;
                this.pdfViewer.TextSearchHelper.CurrentPageIndex = 0;
                if (this.SearchResult != null)
                {
                    this.SearchResult.Cancel();
                    // A cancelled search never completes, so its busy indicator is hidden here.
                    this.HideBusyIndicator();
                }
                this.Toolbar.ToolbarItems[4].IsVisible = false;            
            }
            else {
                this.Toolbar.ToolbarItems[4].IsVisible = true;
                this.IsTextEntered = true;     
            }
        }

        private void SearchText(string text)
        {
            
            // Removes the handler from the helper-level progress event before a new search; Search
            // attaches the handler to the new result instead.
            this.pdfViewer.ViewModel.TextSearchHelper.SearchResultProgress -= this.SearchHelperTextSearchProgress;
            this.currentSearchText = text;
            this.Search(text);
        }

        private void GoToNextMatch()
        {
            if (this.SearchResult != null)
            {
                SearchResult.GoToNextMatch();
            }
        }

        private void GoToPreviousMatch()
        {
            if (this.SearchResult != null)
            {
                SearchResult.GoToPreviousMatch();
            }
        }

        /// <summary>
        /// async void, so callers do not wait. The busy indicator is shown before the await, so it
        /// is visible while SearchTextAsync runs.
        /// </summary>
        private async void Search(string text)
        {
            if(this.SearchResult != null)
                this.SearchResult.Cancel();
            this.ShowBusyIndicator();
            TextSearchOptions options = TextSearchOptions.None;
            // Options stay None unless match case is on.
            if (isMatchCase) options = TextSearchOptions.MatchCase;
            this.SearchResult = await this.pdfViewer.TextSearchHelper.SearchTextAsync(text,options);

            this.SearchResult.SearchProgress += SearchHelperTextSearchProgress;
        }

        void SearchHelperTextSearchProgress(object? sender, TextSearchProgressEventArgs e)
        {
            // Only the completion report acts; intermediate progress is ignored.
            if(e.IsSearchCompleted)
            {
                ToastMessage();
                this.HideBusyIndicator();
            }
        }

        private void ToastMessage()
        {
            string message;
            // The message is "No Matches" for zero results and an empty string otherwise, and it
            // is sent in both cases; for example, five results send "".
            message = this.pdfViewer.TextSearchHelper.SearchResults.Count == 0 ? "No Matches" : "";
            // A ToastMessageCommand takes the place of DisplayMessage. If its CanExecute returns
            // false, no message is shown.
            if (this.pdfViewer.ToastMessageCommand == null)
            {
                DisplayMessage(message);
            }
            else if (this.pdfViewer.ToastMessageCommand.CanExecute(message))
            {
                this.pdfViewer.ToastMessageCommand.Execute(message);
            }
        }

        #region Busy Indicator

        private void ShowBusyIndicator()
        {
            // Uses the cast ProgressColor when it is not null, otherwise #EFD553.
            var color = (Color)this.pdfViewer.ProgressColor;
            this.SearchBusyIndicator = new()
            {
                Color= color!=null? color: Color.FromArgb("#EFD553"),
                AutomationId = "SearchBusyIndicator"
            };
            // The indicator becomes slot 2's view while slots 3 and 4 are hidden;
            // HideBusyIndicator reverses exactly these slot changes.
            this.Toolbar.ToolbarItems[2].ToolbarItemView = this.SearchBusyIndicator;
            this.Toolbar.ToolbarItems[2].IsVisible = true;
            this.Toolbar.ToolbarItems[3].IsVisible = false;
            this.Toolbar.ToolbarItems[4].IsVisible = false;
            this.SearchBusyIndicator.IsRunning = true;
            this.SearchBusyIndicator.IsVisible = true;
            this.SearchBusyIndicator.FadeTo(1, (uint)Constants.maxZoomAnimationtime);
        }

        private void HideBusyIndicator()
        {
            // Stops and hides the latest indicator, clears slot 2's view, and shows slots 3 and 4
            // again.
            this.SearchBusyIndicator.IsRunning = false;
            this.SearchBusyIndicator.IsVisible = false;
            this.SearchBusyIndicator.FadeTo(0, (uint)Constants.maxZoomAnimationtime);
            this.Toolbar.ToolbarItems[2].ToolbarItemView = null;
            this.Toolbar.ToolbarItems[2].IsVisible = false;
            this.Toolbar.ToolbarItems[3].IsVisible = true;
            this.Toolbar.ToolbarItems[4].IsVisible = true;
        }
        #endregion
        #endregion

        #region Internal Override Methods
        /// <summary>
        /// Does nothing when the toolbar is already in the requested state. IsVisible changes right
        /// after the unawaited fade starts.
        /// </summary>
        internal override void ChangeVisibility(bool isVisible)
        {
            if (this.IsVisible != isVisible)
            {
                if (isVisible)
                {
                    this.FadeTo(1, (uint)Constants.maxZoomAnimationtime);
                    this.IsVisible = true;
                }
                else
                {
                    this.FadeTo(0, (uint)Constants.minZoomAnimationtime);
                    this.IsVisible = false;
                }
            }
        }

        internal override void AddItemInToolbar(ToolbarItem toolbarItem, int i)
        {
            // Appends to the inner Toolbar; the index i is not used.
            this.Toolbar.Add(toolbarItem);
        }

        #endregion
    }
}

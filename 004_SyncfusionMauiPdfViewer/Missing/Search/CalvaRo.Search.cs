using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class CalvaRo
    {
        /// <summary>The viewer's text search, which the view model holds.</summary>
        internal TextSearchHelper TextSearchHelper => this.ViewModel.TextSearchHelper;

        private SearchDialog? searchDialog;

        /// <summary>Whether the search bar shows its more options: the search dialog over the pages.</summary>
        internal bool IsMoreOptionsVisible
        {
            get => this.searchDialog?.IsVisible == true;
            set
            {
                if (this.searchDialog == null)
                {
                    this.searchDialog = new SearchDialog { SearchHelper = this, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start };
                    this.ScrollView.Children.Add(this.searchDialog);
                }

                this.searchDialog.IsVisible = value;
            }
        }

        /// <summary>Whether the search bar's entry holds text.</summary>
        internal bool IsTextEntered { get; set; }

        /// <summary>Whether the searches match case.</summary>
        internal bool IsMatchCase
        {
            get => this.TextSearchHelper.IsCaseSensitive;
            set => this.TextSearchHelper.IsCaseSensitive = value;
        }

        /// <summary>Whether the searches match case, as a search option.</summary>
        internal TextSearchOptions SearchCriteria
        {
            get => this.IsMatchCase ? TextSearchOptions.MatchCase : TextSearchOptions.None;
            set => this.IsMatchCase = value == TextSearchOptions.MatchCase;
        }

        /// <summary>When set, the search's messages go to this command instead of the viewer's toast.</summary>
        internal ICommand? ToastMessageCommand { get; set; }

        /// <summary>The color of the search bar's busy indicator; null for the default.</summary>
        internal Color? ProgressColor { get; set; }

        /// <summary>The text of the match case option.</summary>
        internal string MatchCaseText { get; set; } = PdfViewerTextSearchDialogResources.MatchCase;

        /// <summary>The number of matches the last search found.</summary>
        internal int SearchOccurrences => this.TextSearchHelper.SearchResults.Values.Sum(matches => matches.Count);

        /// <summary>Occurs when a search reports progress.</summary>
        internal event EventHandler<TextSearchProgressEventArgs> TextSearchProgress
        {
            add => this.TextSearchHelper.SearchResultProgress += value;
            remove => this.TextSearchHelper.SearchResultProgress -= value;
        }

        /// <summary>Searches the document for the text, with the viewer's <see cref="SearchCriteria"/>.</summary>
        internal Task PerformTextSearch(string text)
        {
            return this.TextSearchHelper.SearchAsync(text, this.SearchCriteria);
        }

        /// <summary>Steps to the next match, when the search found any.</summary>
        internal void GoToNextMatch()
        {
            if (this.SearchOccurrences > 0)
            {
                this.TextSearchHelper.Manager.SearchResults.GoToNextMatch();
            }
        }

        /// <summary>Steps to the previous match, when the search found any.</summary>
        internal void GoToPreviousMatch()
        {
            if (this.SearchOccurrences > 0)
            {
                this.TextSearchHelper.Manager.SearchResults.GoToPreviousMatch();
            }
        }

        /// <summary>Cancels the queued search and drops the matches.</summary>
        internal void ClearSearch()
        {
            this.TextSearchHelper.ClearSearch();
        }

        /// <summary>Drops the searched pages' matches and parse position, so the next search starts afresh.</summary>
        internal void ResetPageforTextSearch()
        {
            this.TextSearchHelper.Manager.Clear();
        }

        /// <summary>The bounds of a view inside the viewer, in the viewer's coordinates; null when it is not inside.</summary>
        internal Rect? GetBounds(VisualElement view)
        {
            double x = 0, y = 0;
            for (Element? element = view; element != null; element = element.Parent)
            {
                if (element == this)
                {
                    return new Rect(x, y, view.Width, view.Height);
                }

                if (element is VisualElement visual)
                {
                    x += visual.X + visual.TranslationX;
                    y += visual.Y + visual.TranslationY;
                }

                if (element is ScrollView scrollView && element != view)
                {
                    x -= scrollView.ScrollX;
                    y -= scrollView.ScrollY;
                }
            }

            return null;
        }
    }
}

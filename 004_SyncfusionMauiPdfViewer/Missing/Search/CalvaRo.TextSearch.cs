using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class CalvaRo
    {
        /// <summary>Occurs as a text search goes on and when it ends; the search result holds the matches.</summary>
        public event EventHandler<TextSearchProgressEventArgs>? SearchProgress;

        /// <summary>Gets or sets the colours the matches of a text search are marked in.</summary>
        public TextSearchSettings TextSearchSettings
        {
            get => this.TextSearchHelper.Manager.Settings;
            set => this.TextSearchHelper.Manager.Settings = value;
        }

        /// <summary>The search bar under the toolbar, while the search is open.</summary>
        internal SearchToolbar SearchBar { get; private set; } = null!;

        /// <summary>
        /// Makes the search bar (the search box, more options, the busy indicator's place, previous
        /// and next match, match case and close) and joins the search to the viewer: it opens and
        /// closes from the toolbar, and each match it goes to is scrolled into view.
        /// </summary>
        private void InitializeTextSearch()
        {
            this.TextSearchSettings = new TextSearchSettings { CurrentMatchHighlightColor = Color.FromArgb("#80FF8C00"), OtherMatchesHighlightColor = Color.FromArgb("#80FFFF00") };
            this.SearchBar = new SearchToolbar(this);
            this.SearchBar.AddItems(new Dictionary<string, (string name, Color color)>
            {
                ["SearchEntry"] = (Constants.SearchEntry, Colors.Black),
                ["MoreOptions"] = ("MoreOptions", Colors.Black),
                ["Progress"] = ("Progress", Colors.Black),
                ["Upwards"] = ("Upwards", Colors.Black),
                ["Downwards"] = ("Downwards", Colors.Black),
                ["MatchAction"] = ("MatchAction", Colors.Black),
                ["Close"] = ("Close", Colors.Black),
            }, false);
            this.SearchBar.Toolbar.ToolbarItems[2].IsVisible = false;
            ((View)this.SearchBar).IsVisible = false;
            this.pdfViewerView.SetSearchBar(this.SearchBar);
            this.ViewModel.SearchToggled += (sender, e) => ((View)this.SearchBar).IsVisible = this.ViewModel.IsSearchVisible;
            var manager = this.TextSearchHelper.Manager;
            manager.SearchProgress += (sender, e) =>
            {
                this.SearchProgress?.Invoke(this, e);
                if (e.IsSearchCompleted)
                {
                    this.GoToCurrentMatch();
                }
            };
            manager.CurrentMatchChanged += (sender, e) => this.GoToCurrentMatch();
        }

        /// <summary>Opens the search bar, or closes it.</summary>
        internal void ToggleSearch() => this.ViewModel.ToggleSearch();

        /// <summary>Scrolls the current match into view, near the top of the view.</summary>
        private void GoToCurrentMatch()
        {
            var manager = this.TextSearchHelper.Manager;
            if (this.PdfRenderer != null && manager.MatchCollection.TryGetValue(manager.CurrentInstancePageIndex, out var matches) && manager.CurrentInstanceItemIndex < matches.Count)
            {
                int pageNumber = manager.CurrentInstancePageIndex + 1;
                this.GoToPage(pageNumber);
                if (this.SinglePageScrollView == null)
                {
                    var page = this.PdfRenderer.GetPageBounds()[pageNumber];
                    double top = page.Top + (matches[manager.CurrentInstanceItemIndex].Top * this.PdfRenderer.DefaultZoom) - PdfRenderer.PageSpacing;
                    this.ScrollView.ScrollView.ScrollTo(this.ScrollView.ScrollView.ScrollX, top * this.ZoomFactor);
                }
            }
        }
    }
}

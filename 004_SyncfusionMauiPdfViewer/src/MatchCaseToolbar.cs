/*
 * Builds the match-case row of the text search UI: a three-column grid holding a hidden label, a
 * checkbox and a caption, with a 1-unit-high grid below it as a divider. The checkbox starts from
 * the search helper's IsCaseSensitive and writes its state back on each change; tapping the
 * caption copies the checkbox state too. Four theme colours are bound through
 * DynamicResourceHelper in the constructor and bound again whenever either theme-change callback
 * fires after the control has a platform view.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Themes;

namespace Syncfusion.Maui.PdfViewer
{
    internal class MatchCaseToolbar : StackLayout, IThemeElement
    {
        #region Fields

        /// <summary>
        /// Copied from the viewer's MatchCaseText once, at construction; later changes to that
        /// property are not picked up.
        /// </summary>
        private string matchcaseText = string.Empty;

        #endregion

        #region Constructor
        public MatchCaseToolbar(CalvaRo pdfviewer) 
        {
            // Each helper ties one private bindable property to a named theme resource, so the
            // property takes that resource's colour.
            var helper = new DynamicResourceHelper(this, MatchcaseLabelTextColorProperty);
            helper.ObserveThemeResource(DynamicResourceHelper.PdfViewerThemeResources.MatchcaseLabelTextColor);
            helper = new DynamicResourceHelper(this, MatchcaseToolbarBackgroundColorProperty);
            helper.ObserveThemeResource(DynamicResourceHelper.PdfViewerThemeResources.MatchcaseToolbarBackgroundColor);
            helper = new DynamicResourceHelper(this, MatchcaseLabelCheckBoxNormalColorProperty);
            helper.ObserveThemeResource(DynamicResourceHelper.PdfViewerThemeResources.MatchcaseLabelCheckBoxNormalColor);
            helper = new DynamicResourceHelper(this, MatchcaseLabelCheckboxIsCheckedColorProperty);
            helper.ObserveThemeResource(DynamicResourceHelper.PdfViewerThemeResources.MatchcaseLabelCheckboxIsCheckedColor);

            HorizontalOptions = LayoutOptions.EndAndExpand;
            VerticalOptions = LayoutOptions.FillAndExpand;
            // Background is taken from the themed property at construction only;
            // ApplyDynamicStyles rebinds the property but does not assign Background again.
            Background = (Color)GetValue(MatchcaseToolbarBackgroundColorProperty);

            Grid mainlayout = new Grid();
            Label tab = new Label();
            CheckBox checkBoxBtn = new CheckBox();
            Label matchcaseLabel = new Label();
            matchcaseLabel.VerticalTextAlignment = TextAlignment.Center;
            // Columns share the width 3:2:1, e.g. at 600 units wide the first column gets 300, the
            // checkbox 200 and the caption 100.
            mainlayout.ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) },
                new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) },
                new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
            };

            mainlayout.RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
            };

            checkBoxBtn.VerticalOptions = LayoutOptions.Center;

            // With no search helper the checkbox starts unchecked and both handlers below do
            // nothing.
            if (pdfviewer.TextSearchHelper != null)
            {
                checkBoxBtn.IsChecked = pdfviewer.TextSearchHelper.IsCaseSensitive;
            }

            this.matchcaseText = pdfviewer.MatchCaseText;
     
            matchcaseLabel.Text = matchcaseText;

            tab.IsVisible = false;

            mainlayout.Children.Add(tab);
            mainlayout.Children.Add(checkBoxBtn);
            mainlayout.Children.Add(matchcaseLabel);
            mainlayout.SetValue(Grid.ColumnProperty, 0);
            // The checkbox goes in the middle column and the caption in the narrow right one; the
            // hidden label stays in the default column 0.
            checkBoxBtn.SetValue(Grid.ColumnProperty, 1);
            matchcaseLabel.SetValue(Grid.ColumnProperty, 2);

            var tapGestureRecognizer = new TapGestureRecognizer();
            // A caption tap does not toggle the box; it applies the box's current state to the
            // search helper again.
            tapGestureRecognizer.Tapped += (s, e) 
                => { if (pdfviewer.TextSearchHelper != null) { pdfviewer.TextSearchHelper.IsCaseSensitive = checkBoxBtn.IsChecked ? true : false; } };
            matchcaseLabel.GestureRecognizers.Add(tapGestureRecognizer);
            // e.Value is the new checked state, so each toggle changes case sensitivity at once.
            checkBoxBtn.CheckedChanged += (s, e)
                => { if (pdfviewer.TextSearchHelper != null) { pdfviewer.TextSearchHelper.IsCaseSensitive = e.Value; } };

            Grid tabbase = new Grid();
            // A 1-unit-high grid pinned to the end of the stack draws the divider under the row.
            tabbase.BackgroundColor = Color.FromRgb(204, 204, 204);
            tabbase.HeightRequest = 1d;
            tabbase.VerticalOptions = LayoutOptions.End;

            this.Children.Add(mainlayout);
            this.Children.Add(tabbase);
        }
        #endregion

        #region BindableProperty

        /// <summary>
        /// Private backing properties: their writers are the theme helpers and the internal setters
        /// below, and they default to null until a theme resource supplies a colour.
        /// </summary>
        private static readonly BindableProperty MatchcaseLabelTextColorProperty =
            BindableProperty.Create(nameof(MatchcaseLabelTextColor), typeof(Color), typeof(ToolbarItem), null);

        private static readonly BindableProperty MatchcaseToolbarBackgroundColorProperty =
            BindableProperty.Create(nameof(MatchcaseToolbarBackgroundColor), typeof(Color), typeof(ToolbarItem), null);

        private static readonly BindableProperty MatchcaseLabelCheckBoxNormalColorProperty =
            BindableProperty.Create(nameof(MatchcaseLabelCheckBoxNormalColor), typeof(Color), typeof(ToolbarItem), null);

        private static readonly BindableProperty MatchcaseLabelCheckboxIsCheckedColorProperty =
            BindableProperty.Create(nameof(MatchcaseLabelCheckboxIsCheckedColor), typeof(Color), typeof(ToolbarItem), null);

        #endregion

        #region Properties

        /// <summary>
        /// Sets the color of the match case's label.
        /// </summary>
        internal Color MatchcaseLabelTextColor
        {
            set
            {
                SetValue(MatchcaseLabelTextColorProperty, value);
            }
        }

        /// <summary>
        /// Sets the background color of the match case toolbar.
        /// </summary>
        internal Color MatchcaseToolbarBackgroundColor
        {
            set
            {
                SetValue(MatchcaseToolbarBackgroundColorProperty, value);
            }
        }

        /// <summary>
        /// Sets the normal color of the match case's check box.
        /// </summary>
        internal Color MatchcaseLabelCheckBoxNormalColor
        {
            set
            {
                SetValue(MatchcaseLabelCheckBoxNormalColorProperty, value);
            }
        }

        /// <summary>
        /// Sets the color of the match case's check box when its checked.
        /// </summary>
        internal Color MatchcaseLabelCheckboxIsCheckedColor
        {
            set
            {
                SetValue(MatchcaseLabelCheckboxIsCheckedColorProperty, value);
            }
        }

        #endregion

        #region Interface members
        #region IThemeElement

        /// <summary>
        /// Returns early until a handler with a platform view exists; after that all four bindings
        /// are created anew so the current theme's resources are observed.
        /// </summary>
        private void ApplyDynamicStyles()
        {
            if (this.Handler?.PlatformView == null)
                return;
            var helper = new DynamicResourceHelper(this, MatchcaseLabelTextColorProperty);
            if (helper != null)
                helper.ObserveThemeResource(DynamicResourceHelper.PdfViewerThemeResources.MatchcaseLabelTextColor);
            helper = new DynamicResourceHelper(this, MatchcaseToolbarBackgroundColorProperty);
            if (helper != null)
                helper.ObserveThemeResource(DynamicResourceHelper.PdfViewerThemeResources.MatchcaseToolbarBackgroundColor);
            helper = new DynamicResourceHelper(this, MatchcaseLabelCheckBoxNormalColorProperty);
            if (helper != null)
                helper.ObserveThemeResource(DynamicResourceHelper.PdfViewerThemeResources.MatchcaseLabelCheckBoxNormalColor);
            helper = new DynamicResourceHelper(this, MatchcaseLabelCheckboxIsCheckedColorProperty);
            if (helper != null)
                helper.ObserveThemeResource(DynamicResourceHelper.PdfViewerThemeResources.MatchcaseLabelCheckboxIsCheckedColor);
        }

        #endregion
        /// <summary>
        /// Control-level and common theme changes both lead to the same rebinding.
        /// </summary>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            ApplyDynamicStyles();
        }

        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            ApplyDynamicStyles();

        }

        #endregion
    }
}

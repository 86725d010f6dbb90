using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Sizes, times, limits and names the views share.
    /// </summary>
    internal static class Constants
    {
        /// <summary>The height of a toolbar that a shown view leaves room for above it.</summary>
        internal const double AnnotationViewDefaultHeight = 50d;

        /// <summary>The largest zoom, in percent.</summary>
        internal const int MaximumMinMaxValue = 400;

        /// <summary>The smallest zoom, in percent.</summary>
        internal const int MinimumMinMaxValue = 25;

        /// <summary>How long a view takes to fade in, in milliseconds.</summary>
        internal const int maxZoomAnimationtime = 250;

        /// <summary>How long a view takes to fade out, in milliseconds.</summary>
        internal const int minZoomAnimationtime = 150;

        /// <summary>The resource name of the message for a page number outside the document.</summary>
        internal const string PageNoOutOfRange = nameof(PageNoOutOfRange);

        /// <summary>The name of the search toolbar's text entry item.</summary>
        internal const string SearchEntry = nameof(SearchEntry);

        /// <summary>The icon font of the toolbar glyphs.</summary>
        internal const string s_microsoftMDL2Assets = "Segoe MDL2 Assets";
    }

    /// <summary>
    /// Looks up the theme's styles, and keeps views on them as the theme changes.
    /// </summary>
    internal static class DynamicResourceExt
    {
        /// <summary>The style the application's resources hold under the key, or null.</summary>
        internal static Style? GetStyle(string key)
            => Application.Current?.Resources.TryGetValue(key, out var value) == true ? value as Style : null;

        /// <summary>Keeps the element on the theme style named by its StyleId.</summary>
        internal static void SetStyle(VisualElement? element)
        {
            if (!string.IsNullOrEmpty(element?.StyleId))
            {
                element.SetDynamicResource(NavigableElement.StyleProperty, element.StyleId);
            }
        }
    }

    /// <summary>
    /// Keeps one bindable property of a view on a theme resource.
    /// </summary>
    internal class DynamicResourceHelper
    {
        private readonly BindableObject view;

        private readonly BindableProperty property;

        internal DynamicResourceHelper(BindableObject view, BindableProperty property)
        {
            this.view = view;
            this.property = property;
        }

        /// <summary>The property takes the value of the resource under the key, now and when the theme changes.</summary>
        internal void ObserveThemeResource(string key)
        {
            if (this.view is Element element)
            {
                element.SetDynamicResource(this.property, key);
            }
        }

        /// <summary>
        /// The keys of the theme resources the views observe; each key is its own name.
        /// </summary>
        internal static class PdfViewerThemeResources
        {
            internal const string ButtonTextColor = nameof(ButtonTextColor);
            internal const string MatchcaseLabelCheckBoxNormalColor = nameof(MatchcaseLabelCheckBoxNormalColor);
            internal const string MatchcaseLabelCheckboxIsCheckedColor = nameof(MatchcaseLabelCheckboxIsCheckedColor);
            internal const string MatchcaseLabelTextColor = nameof(MatchcaseLabelTextColor);
            internal const string MatchcaseToolbarBackgroundColor = nameof(MatchcaseToolbarBackgroundColor);
            internal const string ToolbarViewBackgroundColor = nameof(ToolbarViewBackgroundColor);
            internal const string ToolbarViewItemHoverColor = nameof(ToolbarViewItemHoverColor);
            internal const string ToolbarViewItemPressedColor = nameof(ToolbarViewItemPressedColor);
        }
    }
}

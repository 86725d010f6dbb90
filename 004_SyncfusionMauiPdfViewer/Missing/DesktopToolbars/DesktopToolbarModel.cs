using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The items of the viewer's default toolbar; an item's key is its name.
    /// </summary>
    internal enum DefaultPdfViewerItem
    {
        TextSearchButton
    }

    /// <summary>
    /// The tools of the desktop annotation toolbars, each known by its descriptor, and the keys of
    /// the items the toolbars keep hidden.
    /// </summary>
    internal class DesktopToolbarModel
    {
        internal List<DesktopToolbarItem> items { get; } = new List<DesktopToolbarItem>();

        internal List<string> HideToolbarItems { get; } = new List<string>();
    }

    /// <summary>
    /// A tool of a desktop annotation toolbar: its view, shown or hidden through <see cref="IsVisible"/>.
    /// </summary>
    internal class DesktopToolbarItem
    {
        internal DesktopToolbarItem(string itemDescriptor, View view)
        {
            this.ItemDescriptor = itemDescriptor;
            this.View = view;
        }

        /// <summary>The name of the tool, e.g. "FillColorTool".</summary>
        internal string ItemDescriptor { get; }

        internal View View { get; }

        internal bool IsVisible
        {
            get => this.View.IsVisible;
            set => this.View.IsVisible = value;
        }

        /// <summary>The id UI tests find the tool's view by.</summary>
        internal string AutomationId
        {
            get => this.View.AutomationId;
            set => this.View.AutomationId = value;
        }
    }
}

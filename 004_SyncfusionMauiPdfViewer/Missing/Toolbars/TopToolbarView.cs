namespace Syncfusion.Maui.PdfViewer
{
    internal partial class TopToolbarView
    {
        /// <summary>
        /// Creates the item of the icon, as every toolbar does, and keeps its highlight colour and
        /// icon size on the viewer's toolbar settings.
        /// </summary>
        private new void CreateItems(string iconName, bool isLeadingItems)
        {
            var item = base.CreateItems(iconName, isLeadingItems);
            if (item != null)
            {
                item.PropertyChanged += this.Icon_PropertyChanged;
            }
        }
    }

    /// <summary>
    /// The names of the toolbar icons the views tell apart.
    /// </summary>
    internal static class ToolbarIconsString
    {
        internal const string MoreOptionIcon = nameof(MoreOptionIcon);
    }
}

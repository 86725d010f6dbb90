using Microsoft.Maui.Controls;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.PdfViewer.Helper;
using Rect = Microsoft.Maui.Graphics.Rect;

namespace Syncfusion.Maui.PdfViewer
{
    public abstract partial class Toolbar
    {
        /// <summary>Shows the text as the tooltip of the item, in the viewer that holds the item.</summary>
        internal void ManageTooltipView(SfToolbarItem toolbarItem, Rect itemRect, string text)
        {
            toolbarItem.FindParent<CalvaRo>()?.ShowTooltip(toolbarItem, text);
        }
    }
}

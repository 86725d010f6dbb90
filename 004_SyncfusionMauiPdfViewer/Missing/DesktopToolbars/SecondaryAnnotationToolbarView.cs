using Syncfusion.Maui.Core.Internals;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class SecondaryAnnotationToolbarView
    {
        /// <summary>The toolbar the items of this view are in.</summary>
        internal SfToolbar Toolbar => this.ScrollableToolbar;
    }
}

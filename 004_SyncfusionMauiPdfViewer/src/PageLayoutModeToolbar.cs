/*
 * Builds the page-layout toolbar whose two texts switch the viewer between continuous scrolling
 * and single-page display. AddItems turns an icon dictionary into SfToolbarItem entries with a
 * parallel ToolbarItem for each, and marks the continuous item as the first selection. A press
 * dims an item. A tap moves the highlight to the tapped item, copies its text onto the tracked
 * ToolbarItem and sets CalvaRo.PageLayoutMode from that text. ChangeVisibility fades the whole
 * toolbar in or out.
 */
using Syncfusion.Maui.Core.Internals;
using System;
using System.Collections.Generic;

namespace Syncfusion.Maui.PdfViewer
{
    internal class PageLayoutModeToolbar:Toolbar
    {
        #region Fields
        CalvaRo pdfViewer;
        /// <summary>
        /// Item currently highlighted; each accepted tap replaces it.
        /// </summary>
        private SfToolbarItem selectedToolbarItem;
        /// <summary>
        /// ToolbarItem paired with the continuous item at build time. Later taps overwrite its Text
        /// with the tapped item's text rather than switching which object is tracked.
        /// </summary>
        private ToolbarItem pdfViewerToolbarItem;
        /// <summary>
        /// These display texts also serve as the keys that pick the layout mode in
        /// ScrollableToolbar_Tapped, so editing one changes which tap selects which mode.
        /// </summary>
        string continuousPageText = "Continuous";
        string pageByPageText = "Single page";
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="PageLayoutModeToolbar"/> class.
        /// </summary>
        /// <param name="pdfviewer"></param>
        internal PageLayoutModeToolbar(CalvaRo pdfviewer)
        {
            this.ScrollableToolbar.Touched += ScrollableToolbar_Touch;
            this.pdfViewer = pdfviewer;
            this.ScrollableToolbar.Tapped += ScrollableToolbar_Tapped;
        }
        #endregion

        #region Event
        private void ScrollableToolbar_Touch(object? sender, ToolbarTouchEventArgs e)
        {
            var status = e.Status;
            var item = e.ToolbarItem as SfToolbarItem;
            // Only SfToolbarItem instances get the pressed feedback; other items are ignored.
            if (item == null) return;
            if (status == ToolbarTouchStatus.Pressed)
            {
                item.Opacity = 0.3;
            }
            else
            {
                // Any status other than Pressed restores full opacity, so a release undoes the
                // dim.
                item.Opacity = 1;
            }
        }
        #endregion

        internal void AddItems(Dictionary<string, (string name, string
           text)> ToolbarIconsItems)
        {
            // Clearing first makes a second call replace the scrollable source rather than append
            // to it.
            base.ScrollableSourceCollection.Clear();
            foreach (var item in ToolbarIconsItems)
            {
                SfToolbarItem sfToolbarItem = new SfToolbarItem();
                ToolbarItem toolbarItem = new ToolbarItem();  
                sfToolbarItem.ID = item.Key;
                sfToolbarItem.StyleId = item.Value.name;
                // Only these two icon names get text; every other entry keeps its default text.
                if (item.Value.name.Equals("Vector/continuousscroll"))
                {
                    sfToolbarItem.Text = this.continuousPageText;
                    toolbarItem.Text = this.continuousPageText;
                    // The continuous item becomes the initial selection whatever its position in
                    // the dictionary.
                    this.selectedToolbarItem = sfToolbarItem;
                    this.pdfViewerToolbarItem = toolbarItem;
                }
                else if (item.Value.name.Equals("Vector/singlepage"))
                {
                    sfToolbarItem.Text = this.pageByPageText;
                    toolbarItem.Text = this.pageByPageText;
                }
                // Each entry is registered three ways: as a toolbar child, in ToolbarItems and in
                // the scrollable source.
                base.Add(sfToolbarItem);
                base.ToolbarItems.Add(toolbarItem);
                base.ScrollableSourceCollection.Add(sfToolbarItem);           
            }           
        }

        private void ScrollableToolbar_Tapped(object? sender, ToolbarTappedEventArgs e)
        {
            var item = e.ToolbarItem as SfToolbarItem;
            if (item == null) return;
            if (item.Text != null && item.StyleId != null)
            {
                // The old selection is reset to the neutral #E2E2E2 background only when both
                // tracked items exist.
                if (this.selectedToolbarItem != null && this.pdfViewerToolbarItem!=null)
                {
                    this.selectedToolbarItem.BackgroundColor = Color.FromArgb("#E2E2E2");
                }
                item.BackgroundColor = Color.FromArgb("#FFEDF3");
                this.selectedToolbarItem = item;
                // Mirrors the chosen text; for example, tapping "Single page" sets the tracked
                // ToolbarItem's text to "Single page".
                this.pdfViewerToolbarItem.Text = item.Text;             
                    // The mode is written only when it differs. Tapping "Single page" while in
                    // Continuous mode switches to Single, and tapping the option that is already
                    // active leaves PageLayoutMode untouched.
                    if (this.selectedToolbarItem.Text == this.pageByPageText && this.pdfViewer.PageLayoutMode != PageLayoutMode.Single)
                    {
                        this.pdfViewer.PageLayoutMode = PageLayoutMode.Single;
                    }
                    if (this.selectedToolbarItem.Text == this.continuousPageText && this.pdfViewer.PageLayoutMode != PageLayoutMode.Continuous)
                    {
                        this.pdfViewer.PageLayoutMode = PageLayoutMode.Continuous;
                    }               
            }
        }

        /// <summary>
        /// Does nothing when the toolbar is already in the requested state. The fade is not
        /// awaited, so IsVisible changes at once: fading in uses the longer zoom time and fading
        /// out the shorter one.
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
        /// <summary>
        /// Empty override, so single-item inserts requested through it are dropped; this toolbar's
        /// items come from AddItems.
        /// </summary>
        internal override void AddItemInToolbar(ToolbarItem toolbarItem, int i)
        {
            // Ignored
        }
    }
}

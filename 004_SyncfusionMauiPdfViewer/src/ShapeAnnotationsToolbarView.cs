/*
 * Runs the scrollable shape and markup annotation toolbar. AddItems creates one icon item per
 * dictionary entry. A tap dispatches on the item's ToolIdentity to CalvaRo methods that add a
 * shape, apply an annotation mode, start stamp mode or toggle the eraser. Scroll and visibility
 * changes feed ScrollableIndicator, which shows or hides the start and end indicator grids based
 * on the stored horizontal offset. Long presses show a named tooltip for known StyleIds, and
 * ChangeVisibility fades the toolbar while resetting or restoring the scroll position.
 */
using Syncfusion.Maui.Core.Internals;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class ShapeAnnotationsToolbarView:Toolbar
    {
        #region Fields
        CalvaRo pdfViewer;
        /// <summary>
        /// Last horizontal offset reported by the scroll view; showing a scrollable toolbar resets
        /// it to 0.
        /// </summary>
        private double scrollX;
        /// <summary>
        /// ScrollableIndicator returns early while either grid is null, but ChangeVisibility uses
        /// both without a check, so they must be set before a scrollable toolbar is shown.
        /// </summary>
        internal Grid ScrollableIndicatorEnd;
        internal Grid ScrollableIndicatorStart;
        /// <summary>
        /// Starts true. ChangeVisibility uses it to choose between resetting the indicators and
        /// restoring scrollX.
        /// </summary>
        bool isScrollable = true;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeAnnotationsToolbarView"/> class.
        /// </summary>
        /// <param name="pdfviewer"></param>
        public ShapeAnnotationsToolbarView(CalvaRo pdfviewer)
        {
            this.ScrollableToolbar.PropertyChanged += ScrollableToolbar_PropertyChanged;
            this.ScrollableToolbar.ScrollChanged += OverlayToolbar_ScrollChanged;
            this.ScrollableToolbar.Touched += ShapeAnnotationsToolbar_Touch;
            this.ScrollableToolbar.Tapped += ShapeAnnotationsToolbar_Tapped;
            this.ScrollableToolbar.LongPressed += OverlayToolbar_LongPressed;
            this.pdfViewer = pdfviewer;
         }
        #endregion

        #region Event
        private void OverlayToolbar_ScrollChanged(object? sender, ScrollChangedEventArgs e)
        {
            this.scrollX = e.ScrollX;
            this.ScrollableIndicator();
        }
        #endregion

        #region Internal Method  
        internal void DisposeItem()
        {
        }
        internal void AddItems(Dictionary<string, string> ToolbarIconsItems)
        {
            // Each call replaces TappedGesture with a new recognizer whose tap starts the viewer's
            // tooltip timer.
            this.TappedGesture = new Microsoft.Maui.Controls.TapGestureRecognizer();
            this.TappedGesture.Tapped += TapGestureRecognizer_Tapped;
            foreach (var icon in ToolbarIconsItems)
            {
                // The key becomes the ID, and the value becomes both the StyleId and the icon
                // name; for example, "Square" gives the icon "Square.svg".
                var item = new SfToolbarItem()
                {
                    ID = icon.Key,
                    StyleId= icon.Value,
                    Icon = icon.Value + ".svg"

                };
                base.Add(item);
            }
        }
        private void ScrollableToolbar_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Rechecks the indicators whenever the toolbar's visibility changes.
            if (e.PropertyName == "IsVisible")
            {
                ScrollableIndicator();
            }
        }
        private void TapGestureRecognizer_Tapped(object? sender, Microsoft.Maui.Controls.TappedEventArgs e)
        {
            this.pdfViewer.StartTooltipTimer();
        }
        /// <summary>
        /// Within the first 10 units of scroll, only the end indicator shows. Beyond that, it
        /// subtracts ScrollableRange, both paddings (the right one truncated to int) and scrollX
        /// from the content width. A non-negative result shows only the start indicator; a negative
        /// one shows both. For example, with width 800, range 300 and paddings of 10 each, scrollX
        /// 200 gives 280 (start only) and scrollX 520 gives -40 (both).
        /// </summary>
        private void ScrollableIndicator()
        {
            if (this.ScrollableToolbar == null || this.ScrollableIndicatorEnd == null || this.ScrollableIndicatorStart == null)
                return;
            if (this.scrollX <= 10)
            {
                this.ScrollableIndicatorEnd.IsVisible = true;
                this.ScrollableIndicatorStart.IsVisible = false;
            }
            else if (!(this.ScrollableToolbar.ScrollView.ContentSize.Width - (double)this.ScrollableToolbar.ScrollableRange - (double)this.ScrollableToolbar.ToolbarCollectionView.Padding.Left - (int)this.ScrollableToolbar.ToolbarCollectionView.Padding.Right - this.scrollX < 0))
            {
                this.ScrollableIndicatorEnd.IsVisible = false;
                this.ScrollableIndicatorStart.IsVisible = true;
            }
            else
            {
                this.ScrollableIndicatorEnd.IsVisible = true;
                this.ScrollableIndicatorStart.IsVisible = true;
            }
        }

        //Event
        private void ScrollView_ScrollChanged(object? sender, ScrollChangedEventArgs e)
        {
            // Copies the scroll offset into the view model when both the viewer and its view model
            // exist.
            if (this.pdfViewer != null && this.pdfViewer.ViewModel != null)
            {
                this.pdfViewer.ViewModel.OverlayScrollViewX = e.ScrollX;
            }
        }

        private void OverlayToolbar_LongPressed(object? sender, ToolbarLongPressEventArgs e)
        {
            if (e.ToolbarItem.StyleId != null)
            {
                // Tooltips cover these nine StyleIds. The child index lookup returns the pressed
                // item itself and is used for its bounds.
                if (e.ToolbarItem.StyleId == "Freetext" || e.ToolbarItem.StyleId == "Square" || e.ToolbarItem.StyleId == "Circle" || e.ToolbarItem.StyleId == "Line" || e.ToolbarItem.StyleId == "MultiLine" || e.ToolbarItem.StyleId == "Rubber" || e.ToolbarItem.StyleId == "IsolateHighlighting" || e.ToolbarItem.StyleId == "Sticky" || e.ToolbarItem.StyleId == "Erase")
                {
                    Rect? itemRect = this.pdfViewer.GetBounds(
                           this.ScrollableToolbar.ToolbarCollectionView.Children[this.ScrollableToolbar.ToolbarCollectionView.Children.IndexOf(e.ToolbarItem as SfToolbarItem)]);

                    if (itemRect != null)
                        this.ShowTooltip(e.ToolbarItem as SfToolbarItem, e.ToolbarItem.StyleId);

                }
            }
        }

        private void ShowTooltip(SfToolbarItem toolbarItem, string name)
        {
            Rect? itemRect = this.pdfViewer.GetBounds(toolbarItem);
            string text;
            // Some labels differ from the StyleId: MultiLine shows "Arrow", IsolateHighlighting
            // shows "Underline" and Rubber shows "Rubber stamp". Unknown names get empty text.
            switch (name)
            {
                case "Square":
                    text = "Square";
                    break;
                case "Circle":
                    text = "Circle";
                    break;
                case "Line":
                    text = "Line";
                    break;
                case "MultiLine":
                    text = "Arrow";
                    break;
                case "Freetext":
                    text = "Free Text Annotation";
                    break;
                case "Erase":
                    text = "Erase";
                    break;
                case "Sticky":
                    text = "Sticky Text Annotation";
                    break;
                case "Rubber":
                    text = "Rubber stamp";
                    break;
                case "IsolateHighlighting":
                    text = "Underline";
                    break;
                default:
                    text = "";
                    break;
            }
            if (itemRect != null)
                ManageTooltipView(toolbarItem, itemRect.Value, text);
        }

        private void ShapeAnnotationsToolbar_Touch(object? sender, ToolbarTouchEventArgs e)
        {
            // Dims the touched item to 0.3 on press and restores 1 on every other status.
            if (e.Status == ToolbarTouchStatus.Pressed)
            {
                var item = e.ToolbarItem;
                item.Opacity = 0.3;
            }
            else
            {
                var item = e.ToolbarItem;
                item.Opacity = 1;
            }
        }

        private void ShapeAnnotationsToolbar_Tapped(object? sender, ToolbarTappedEventArgs e)
        {
            var item = e.ToolbarItem as SfToolbarItem;
            if (item == null) return;
            // Nothing happens without a ToolIdentity and a view model.
            if (item.ToolIdentity != null && this.pdfViewer.ViewModel != null)
            {
                // A string identity names the action directly, and an unrecognised string returns
                // without doing anything.
                if (item.ToolIdentity.GetType() == typeof(string))
                {
                    switch (item.ToolIdentity.ToString())
                    {
                        case "Sticky":
                            this.pdfViewer.AddSticky();
                            break;
                        case "IsolateHighlighting":
                            this.pdfViewer.UnderlineClicked();
                            break;
                        case "Line":
                            this.pdfViewer.AddLine();
                            break;
                        case "MultiLine":
                            this.pdfViewer.AddArrow();
                            break;
                        case "Freetext":
                            this.pdfViewer.AddTextbox();
                            break;
                        case "Square":
                            this.pdfViewer.AddRectangle();
                            break;
                        case "Circle":
                            this.pdfViewer.AddCircle();
                            break;
                        case "Redaction":
                            this.pdfViewer.AddRedaction();
                            break;
                        default:
                            return;
                    }
                }

                else
                {
                    // For identities that are not strings, the tapped item's first ColorBehavior is
                    // recoloured unless it already holds #DDDDDD.
                    if (item.Behaviors.Count != 0)
                    {
                        if (item.Behaviors[0] is ColorBehavior { } colorBehavior)
                            if (colorBehavior.Color != Color.FromArgb("#DDDDDD"))
                                colorBehavior.Color = Color.FromArgb("#616B6F");
                    }
                    // An AnnotationType identity switches the annotation mode. Any other
                    // non-string identity falls back to the StyleId, where only Rubber and Erase
                    // act.
                    if (item.ToolIdentity.GetType() == typeof(AnnotationType))
                    {
                        this.pdfViewer.ApplyAnnotationMode((AnnotationType)item.ToolIdentity);
                    }
                    else
                    {
                        if (item.StyleId != null)
                        {
                            switch (item.StyleId)
                            {
                                case "Rubber":
                                    this.pdfViewer.ApplyStampMode();
                                    break;
                                case "Erase":
                                    this.pdfViewer.ToggleEraser();
                                    return;
                            }
                        }
                    }
                }
            }            
        }
        #endregion

        #region Override Methods
        internal override void ChangeVisibility(bool isVisible)
        {
            if (this.IsVisible != isVisible)
            {
                if (isVisible)
                {
                    this.FadeTo(1, (uint)Constants.maxZoomAnimationtime);
                    this.IsVisible = true;
                    // A scrollable toolbar resets to the unscrolled indicator state (end on, start
                    // off) with scrollX 0. Otherwise the stored offset is restored without
                    // animation.
                    if (this.isScrollable)
                    {
                        this.ScrollableIndicatorEnd.IsVisible = true;
                        this.ScrollableIndicatorStart.IsVisible = false;
                        this.scrollX = 0;
                    }
                    else
                    {
                        this.ScrollableToolbar.ScrollView.ScrollToAsync(this.scrollX, 0, false);
                    }
                }
                else
                {
                    // Scrolls back to 0 only when the scroll view has a handler; neither the
                    // scroll nor the fade is awaited.
                    if (this.ScrollableToolbar.ScrollView.Handler != null)
                        this.ScrollableToolbar.ScrollView.ScrollToAsync(0, 0, false);
                    this.FadeTo(0, (uint)Constants.minZoomAnimationtime);
                    this.IsVisible = false;
                }
            }
        }
        internal override void AddItemInToolbar(ToolbarItem toolbarItem, int i)
        {
            // Inserts at index i in the scrollable toolbar, whereas the other toolbars' overrides
            // append.
            this.ScrollableToolbar.Add(toolbarItem, i);
        }
        #endregion
    }
}

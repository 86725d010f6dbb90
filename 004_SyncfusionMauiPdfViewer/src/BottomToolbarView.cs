/*
 * Builds the bottom strip of annotation-editing icons for a CalvaRo instance. AddItems walks a
 * key-to-text dictionary and, for each recognised key, fetches the item with GetView from the
 * Toolbar base and appends it to BottomToolbar. The viewer reference is held from construction
 * until DisposeItem clears it, and each place that reads it checks it for null first. A separate
 * async handler renders a small bordered rectangle to an image and records it as the thumbnail of
 * a new standard or custom stamp in the viewer's stamp settings. AddItemInToolbar lets callers
 * place further items at the end or at a given index.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Media;
using Microsoft.Maui.Storage;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Sliders;
using System;
using System.Collections.Generic;
using Shapes = Microsoft.Maui.Controls.Shapes;

namespace Syncfusion.Maui.PdfViewer
{
    internal class BottomToolbarView : Toolbar
    {
        #region Fields

        /// <summary>
        /// Null after DisposeItem; from then on the viewer-dependent steps below are skipped, while
        /// items can still be added.
        /// </summary>
        CalvaRo? pdfViewer = null;
        bool isScrollable = false;
        /// <summary>
        /// Horizontal offset taken from the most recent ScrollChanged event of the scrollable
        /// toolbar.
        /// </summary>
        double scrollX;

        #endregion

        #region Constructor

        internal BottomToolbarView(CalvaRo pdfviewer)
        {
           // The handler keeps scrollX in step with the user's horizontal scrolling of the strip.
           this.ScrollableToolbar.ScrollChanged += this.ScrollableToolbar_ScrollChanged;
            pdfViewer = pdfviewer;
        }

        #endregion

        #region Event
        private void ScrollableToolbar_ScrollChanged(object? sender, ScrollChangedEventArgs e)
        {           
            scrollX = e.X;
        }

        #endregion

        #region Methods
        internal void DisposeItem()
        {
            if (pdfViewer != null)
            {
                pdfViewer = null;
            }
        }

        /// <summary>
        /// Keys are matched exactly and case-sensitively, unknown keys are ignored, and a null from
        /// GetView adds nothing. Items are appended in the dictionary's enumeration order, so the
        /// input order decides the order on screen.
        /// </summary>
        internal void AddItems(Dictionary<string, string> ToolbarIconsItems)
        {
            SfToolbarItem? toolbarItem;
            foreach (KeyValuePair<string, string> keyValuePair in ToolbarIconsItems)
            {
                var value = keyValuePair.Value.ToString();
                var key = keyValuePair.Key.ToString();
                if (key.Equals("Annotation_Editor_Color_Id"))
                {
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        // The annotation colour and icon editors are enabled only while an
                        // annotation mode is active, e.g. with AnnotationMode.None they are added
                        // but disabled. With a disposed viewer they keep whatever IsEnabled
                        // GetView gave them.
                        if (this.pdfViewer != null)
                        {
                            toolbarItem.IsEnabled = this.pdfViewer.AnnotationMode != Syncfusion.Maui.PdfViewer.AnnotationMode.None;
                        }
                        this.BottomToolbar.Add(toolbarItem);
                    }
                }
                if (key.Equals("Annotation_Editor_Icon_Id"))
                {
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        if (this.pdfViewer != null)
                        {
                            toolbarItem.IsEnabled = this.pdfViewer.AnnotationMode != Syncfusion.Maui.PdfViewer.AnnotationMode.None;
                        }
                        this.BottomToolbar.Add(toolbarItem);
                    }
                }
                // Stamp, delete, free-text and screen-capture items are added with no enable
                // check.
                if (key.Equals("Stamp_Editor_Color_Id"))
                {
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        this.BottomToolbar.Add(toolbarItem);
                    }
                }
                if (key.Equals("Stamp_Editor_Icon_Id"))
                {
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        this.BottomToolbar.Add(toolbarItem);
                    }
                }
                if (key.Equals("Delete_Annotation_Icon_Id"))
                {
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        this.BottomToolbar.Add(toolbarItem);
                    }
                }
                if (key.Equals("Freetext_Editor_Color_Id"))
                {
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        this.BottomToolbar.Add(toolbarItem);
                    }
                }
                if (key.Equals("Freetext_Editor_Icon_Id"))
                {
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        this.BottomToolbar.Add(toolbarItem);
                    }
                }
                if (key.Equals("Screen_Capture_Icon_Id"))
                {
                    toolbarItem = GetView(key);
                    if (toolbarItem is not null)
                    {
                        this.BottomToolbar.Add(toolbarItem);
                    }
                }
            }
        }

        /// <summary>
        /// Detaches this view from the viewer's view model by clearing its BottomToolbarView
        /// reference; the icons themselves are left as they are.
        /// </summary>
        public void DisableBottomToolbarIcons()
        {
            if (this.pdfViewer != null)
                this.pdfViewer.ViewModel.BottomToolbarView = null;
        }

        public void EnableBottomToolbarIcons()
        {
        }

        #endregion

        #region Event
        private void BottomToolbar_LongPressed(object? sender, ToolbarLongPressEventArgs e)
        {
            
        }

        private void ShowTooltip(SfToolbarItem toolbarItem, string name)
        {
            
        }

        private void BottomToolbar_Touch(object? sender, ToolbarTouchEventArgs e)
        {
            
        }

        private void BottomToolbar_Tapped(object? sender, ToolbarTappedEventArgs e)
        {

        }

        /// <summary>
        /// An async void event handler: the stamp item is added only after the screenshot has been
        /// captured and copied, on the continuation, and the raiser of the event cannot await it.
        /// </summary>
        async private void OnCustomStampCreated(object? sender, CustomStampEventArgs e)
        {
            // A 200 by 50 white rounded rectangle with a 2-unit orange outline is the image
            // captured as the stamp thumbnail.
            Shapes.RoundRectangle roundRectangle = new Shapes.RoundRectangle();
            roundRectangle.Fill = new SolidColorBrush(Colors.White);
            roundRectangle.WidthRequest = 200;
            roundRectangle.HeightRequest = 50;
            roundRectangle.Stroke = new SolidColorBrush(Colors.Orange);
            roundRectangle.StrokeThickness = 2;

            // Stays Stream.Null when capture returns null, which gives an empty byte array below.
            Stream streamFromScreenshot = Stream.Null;

            IScreenshotResult? screenshotResult = await roundRectangle.CaptureAsync();
            if (screenshotResult != null)
            {
                Stream stream = await screenshotResult.OpenReadAsync();
                streamFromScreenshot = new MemoryStream();
                await stream.CopyToAsync(streamFromScreenshot);
                streamFromScreenshot.Position = 0;
            }

            // Bytes are copied out once so every load of the thumbnail can build a fresh stream
            // over them; a failed capture yields zero bytes.
            byte[] screenshotBytes = streamFromScreenshot is MemoryStream memoryStream ? memoryStream.ToArray() : Array.Empty<byte>();

            // Nothing is recorded when the viewer has been disposed or has no StampSettings.
            if (pdfViewer != null && pdfViewer.StampSettings != null) 
            {
                // Standard stamps go to the standard list and every other stamp type goes to the
                // custom list; in both cases the new item also becomes the selected one.
                if (e.StampType == StampType.Standard)
                {
                    var settings = pdfViewer.StampSettings;
                
                    StampStandardItem stampStandardItem = new StampStandardItem(settings);
                    stampStandardItem.Type = e.CustomStampType;
                    // The factory runs each time the image source is loaded, creating a new
                    // MemoryStream over the shared byte array.
                    stampStandardItem.ThumbnailImage = ImageSource.FromStream(() => new MemoryStream(screenshotBytes));

                    settings.StampStandardItemsSource.Add(stampStandardItem);
                    settings.SelectedStampStandardItem = stampStandardItem;
                }
                else
                {
                    var settings = pdfViewer.StampSettings;

                    StampCustomItem stampCustomItem = new StampCustomItem(settings);
                    stampCustomItem.Type = e.CustomStampType;
                    stampCustomItem.ThumbnailImage = ImageSource.FromStream(() => new MemoryStream(screenshotBytes));

                    settings.StampCustomItemsSource.Add(stampCustomItem);
                    settings.SelectedStampCustomItem = stampCustomItem;
                }
            }           
        }
        #endregion

        #region Override
        internal override void ChangeVisibility(bool isVisible)
        {
            IsVisible = isVisible;
        }

        /// <summary>
        /// An index of -1 appends; any other value inserts at that position, and the cast to
        /// SfToolbarItem throws if the item is of another type.
        /// </summary>
        internal override void AddItemInToolbar(ToolbarItem toolbarItem, int i)
        {
            if (i == -1)
            {
                this.BottomToolbar.Add(toolbarItem);
            }
            else
            {
                this.BottomToolbar.Insert((SfToolbarItem)toolbarItem, i);
            }
        }

        #endregion
    }
}

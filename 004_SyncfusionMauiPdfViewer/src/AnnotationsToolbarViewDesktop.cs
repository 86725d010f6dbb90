/*
 * Builds and drives the desktop annotation toolbar of the PDF viewer. AddItems turns an icon
 * dictionary into ContentViews, sizes them at 24x24 or 40x40, sets their margins and appends each
 * recognised icon through a setter-only button property that just adds it to the toolbar. Taps are
 * routed by item name to annotation modes, deletion, closing, and the signature and custom-stamp
 * pad flow. A long press restyles or hides the Undo, More, Redo and Close views and moves the
 * toolbar into the scrollable toolbar's flyout. The constructor subscribes to the viewer's
 * PropertyChanged and loads localized labels; DisposeItem removes all children, unsubscribes and
 * drops the viewer reference.
 */
using Microsoft.Maui.Layouts;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Core.Internals;
using Microsoft.Maui.Dispatching;
using Syncfusion.Pdf.Exporting;
using System.Text;
using Syncfusion.Pdf.Security;

namespace Syncfusion.Maui.PdfViewer
{
    internal partial class AnnotationsToolbarViewDesktop : Toolbar
    {
        #region Fields
        /// <summary>
        /// Viewer this toolbar serves. It is set in the constructor and nulled by DisposeItem, so
        /// members that read it need to run before disposal.
        /// </summary>
        private CalvaRo pdfViewer;     
        /// <summary>
        /// Localized labels, each read once from PdfViewerResourceManager in the constructor.
        /// AddItems copies the matching one into a view's AutomationId. ColorPickerText and
        /// DeleteText are internal so other types can read them.
        /// </summary>
        string textMarkupText;
        string highlightText;
        string underlineText;
        string strikeoutText;
        string squigglyText;
        string inkText;
        string inkEraserText;
        string freetextText;
        string shapeText;
        string squareText;
        string circleText;
        string lineText;
        string arrowText;
        string polylineText;
        string polygonText;
        string cloudText;
        string stampText;
        string stickynoteText;
        string signatureText;
        internal string ColorPickerText;
        string thicknessText;
        internal string DeleteText;
        string stickyNoteIconsText;
        string closeText;
        string fontSizeText;
    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the text markup command toolbar item.
    /// </summary>
        internal View TextMarkupButton
        {
            // Setter-only, like every button property here: assigning a view appends it to this
            // toolbar's children and keeps no reference. Each assignment therefore adds another
            // child, nothing is replaced, and nothing can be read back.
            set
            {                
                this.Add(value);
            }
        }

    /// <summary>
    /// Gets or sets the shape command toolbar item.
    /// </summary>
        internal View ShapeButton
        {
            set
            {                
                this.Add(value);
            }
        }

    /// <summary>
    /// Gets or sets the ink command toolbar item.
    /// </summary>
        internal View InkButton
        {
            set
            {                
                this.Add(value);
            }
        }

    /// <summary>
    /// Gets or sets the eraser command toolbar item.
    /// </summary>
        internal View EraserButton
        {
            set
            {                
                this.Add(value);
            }
        }

    /// <summary>
    /// Gets or sets the free text command toolbar item.
    /// </summary>
        internal View FreeTextButton
        {
            set
            {                
                this.Add(value);
            }
        }

    /// <summary>
    /// Gets or sets the sticky note command toolbar item.
    /// </summary>
        internal View StickyNoteButton
        {
            set
            {                
                this.Add(value);
            }
        }

    /// <summary>
    /// Gets or sets the sticky note icons command toolbar item.
    /// </summary>
        internal View StickyNoteIconsButton
        {
            set
            {                
                this.Add(value);
            }
        }

    /// <summary>
    /// Gets or sets the set color command toolbar item.
    /// </summary>
        internal View ColorPickerButton
        {
            set
            {
                this.Add(value);
            }
        }

    /// <summary>
    /// Gets or sets the set thickness command toolbar item.
    /// </summary>
        internal View ThicknessButton
        {
            set
            {
                this.Add(value);
            }
        }

    /// <summary>
    /// Gets or sets the signature command toolbar item.
    /// </summary>
        internal View StampButton
        {
            set
            {
                this.Add(value);
            }
        }

    /// <summary>
    /// Gets or sets the sign command toolbar item.
    /// </summary>
        internal View SignatureButton
        {
            set
            {
                this.Add(value);
            }
        }

    /// <summary>
    /// Gets or sets the highlight command toolbar item.
    /// </summary>
        internal View HighlightButton
        {
            set
            {
                this.Add(value);
            }
        }

    /// <summary>
    /// Gets or sets the underline command toolbar item.
    /// </summary>
        internal View UnderlineButton
        {
            set
            {
                this.Add(value);
            }
        }

    /// <summary>
    /// Gets or sets the strikethrough command toolbar item.
    /// </summary>
        internal View StrikeoutButton
        {
            set
            {
                this.Add(value);
            }
        }

    /// <summary>
    /// Gets or sets the squiggly command toolbar item.
    /// </summary>
        internal View SquigglyButton
        {
            set
            {
                this.Add(value);
            }
        }
        
    /// <summary>
    /// Gets or sets the rectangle command toolbar item.
    /// </summary>
        internal View RectangleButton
        {
            set
            {
                this.Add(value);
            }
        }

    /// <summary>
    /// Gets or sets the circle command toolbar item.
    /// </summary>
        internal View CircleButton
        {
            set
            {
                this.Add(value);
            }
        }

    /// <summary>
    /// Gets or sets the line command toolbar item.
    /// </summary>
        internal View LineButton
        {
            set
            {
                this.Add(value);
            }
        }

    /// <summary>
    /// Gets or sets the arrow command toolbar item.
    /// </summary>
        internal View ArrowButton
        {
            set
            {
                this.Add(value);
            }
        }

    /// <summary>
    /// Gets or sets the polyline command toolbar item.
    /// </summary>
        internal View PolylineButton
        {
            set
            {
                this.Add(value);
            }
        }

    /// <summary>
    /// Gets or sets the polygon command toolbar item.
    /// </summary>
        internal View PolygonButton
        {
            set
            {
                this.Add(value);
            }
        }

    /// <summary>
    /// Gets or sets the cloud command toolbar item.
    /// </summary>
        internal View CloudButton
        {
            set
            {
                this.Add(value);
            }
        }
        
    /// <summary>
    /// Gets or sets the delete command toolbar item.
    /// </summary>
        internal View DeleteButton
        {
            set
            {
                this.Add(value);
            }
        }

    /// <summary>
    /// Gets or sets the free text font size command toolbar item.
    /// </summary>
        internal View FreeTextFontSizeButton
        {
            set
            {
                this.Add(value);
            }
        }
        #endregion

        #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="AnnotationsToolbarViewDesktop" /> class.
    /// </summary>
    /// <param name="pdfviewer">The Pdfviewer</param>
        internal AnnotationsToolbarViewDesktop(CalvaRo pdfviewer)
        {
            pdfViewer = pdfviewer;
            // This subscription is undone only in DisposeItem. Until then the viewer's event keeps
            // this toolbar reachable through the handler.
            pdfViewer.PropertyChanged += ScrollableToolbar_PropertyChanged;
            // Starts empty. AddItems replaces it with the caller's dictionary, whose entry order
            // is later used to map icons to child indexes.
            ToolbarIconsItems = new Dictionary<string, string>();
            // Resource keys do not always match field names: the text markup label comes from
            // AnnotationToolbarText, the shape label from ShapeToolText and the eraser label from
            // InkEraseText.
            textMarkupText = PdfViewerResourceManager.GetString("AnnotationToolbarText");
            highlightText = PdfViewerResourceManager.GetString("HighlightText");
            underlineText = PdfViewerResourceManager.GetString("UnderlineText");
            strikeoutText = PdfViewerResourceManager.GetString("StrikeoutText");
            squigglyText = PdfViewerResourceManager.GetString("SquigglyText");
            shapeText = PdfViewerResourceManager.GetString("ShapeToolText");
            squareText = PdfViewerResourceManager.GetString("SquareText");
            circleText = PdfViewerResourceManager.GetString("CircleText");
            lineText = PdfViewerResourceManager.GetString("LineText");
            arrowText = PdfViewerResourceManager.GetString("ArrowText");
            polylineText = PdfViewerResourceManager.GetString("PolylineText");
            polygonText = PdfViewerResourceManager.GetString("PolygonText");
            cloudText = PdfViewerResourceManager.GetString("CloudText");
            inkText = PdfViewerResourceManager.GetString("InkText");
            inkEraserText = PdfViewerResourceManager.GetString("InkEraseText");
            freetextText = PdfViewerResourceManager.GetString("FreeTextText");
            stickynoteText = PdfViewerResourceManager.GetString("StickyNoteText");
            stampText = PdfViewerResourceManager.GetString("StampText");
            signatureText = PdfViewerResourceManager.GetString("SignatureText");
            ColorPickerText = PdfViewerResourceManager.GetString("ColorPickerText");
            thicknessText = PdfViewerResourceManager.GetString("ThicknessText");
            DeleteText = PdfViewerResourceManager.GetString("DeleteText");
            stickyNoteIconsText = PdfViewerResourceManager.GetString("StickyNoteIconsText");
            closeText = PdfViewerResourceManager.GetString("CloseText");
            fontSizeText = PdfViewerResourceManager.GetString("FontSizeText");
        }
    #endregion

    #region Methods
        /// <summary>
        /// Reacts only to the viewer's ToolbarItems change. If this toolbar already has children,
        /// it clears the long-press flag and removes its scrollable toolbar item. Otherwise it adds
        /// one when the viewer has toolbar items, then removes annotationToolbarItem from the
        /// scrollable toolbar and forgets it.
        /// </summary>
        void ScrollableToolbar_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ToolbarItems")
            {
                if (this.Count > 0)
                {
                    HasLongPressedMoreOption = false;
                    RemoveScrollableToolbarItem();
                }
                else
                {
                    if (pdfViewer.ToolbarItems.Count > 0)
                    {
                        AddScrollableToolbarItem();
                    }
                    // Runs whether or not an item was added just above; the field is cleared right
                    // after.
                    pdfViewer._scrollableToolbar.RemoveItemFromToolbar(annotationToolbarItem);
                    annotationToolbarItem = null;
                }
            }
        }

        /// <summary>
        /// Tears the toolbar down. It removes each child, always at index 0, detaches the icon
        /// handler from views, then unsubscribes from the viewer and drops the reference.
        /// </summary>
        internal void DisposeItem()
        {
            // Count is captured before the loop because each removal shrinks it. For example, 5
            // children give five removals of this[0].
            int count = Count;
            for (int i = 0; i < count; i++)
            {
                var item = this[0];
                if (item is Microsoft.Maui.Controls.View view)
                {
                    view.PropertyChanged -= Icon_PropertyChanged;
                }
                Remove(item);
            }
            pdfViewer.PropertyChanged -= ScrollableToolbar_PropertyChanged;
            // After this, AddItems, the tap handlers and the visibility changes cannot run, since
            // they all read pdfViewer.
            pdfViewer = null;
        }

        /// <summary>
        /// Builds one 24x24 ContentView per icon entry, in dictionary order. A view reaches the
        /// toolbar through a button setter, or (close, more, undo, redo) through Add, in the switch below.
        /// </summary>
        internal void AddItems(Dictionary<string, string> ToolbarIconsItems, bool isLeadingItems, bool isTrailing)
        {
            // Stored so that LongPressed and ChangeVisibility can find the More icon by its
            // position in this dictionary.
            this.ToolbarIconsItems = ToolbarIconsItems;
            // In host mode the stamp and signature stacks are emptied before the views are
            // rebuilt.
            if (this.isHost)
            {
                if (stampStackLayout != null)
                    stampStackLayout.Children.Clear();
                if (signatureStackLayout != null)
                    signatureStackLayout.Children.Clear();
            }
            foreach (var item in ToolbarIconsItems)
            {
                var Icon = item.Value;
                View view;

                view = new Microsoft.Maui.Controls.ContentView();
                view.HeightRequest = 24;
                view.WidthRequest = 24;
                // Undo starts disabled and dimmed to 0.2 opacity only when the document has
                // exactly one page.
                if (Icon == "UndoIcon" && pdfViewer.TotalPageCount == 1)
                {
                    view.IsEnabled = false;
                    view.Opacity = 0.2;
                }
                else if (Icon == "RedoIcon" || Icon == "DeleteIcon" && pdfViewer.TotalPageCount == 1)
                {
                    view.IsEnabled = false;
                    view.Opacity = 0.2;
                }
                else if (Icon == "FreeTextFontSizeIcon")
                {
                    // Font size starts disabled but keeps full opacity.
                    view.IsEnabled = false;
                }
                // Margins are chosen in priority order: leading items first, then More when the
                // more option is on, then Close when the editor is on, then everything else.
                // Leading items get a 15-unit left margin, which LongPressed reads back to tell
                // leading layouts from the others.
                if (isLeadingItems)
                {
                    view.Margin = new Thickness(15, 12, 0, 12);
                }
                else if (pdfViewer.isAnnotationMoreOptionEnabled && (Icon == "MoreIcon" || item.Key.Contains("Show as more")))
                {
                    view.HeightRequest = 40;
                    view.WidthRequest = 40;
                    if (this.isHost)
                    {
                        view.Margin = new Thickness(0, 0, 24, 0);
                    }
                }
                else if (pdfViewer.isAnnotationEditorEnabled && (Icon == "CloseIcon" || item.Key.Contains("Show as close")))
                {
                    // In host mode the 7-unit left margin is replaced by a 24-unit right margin.
                    view.Margin = new Thickness(7, 0, 0, 0);
                    if (this.isHost)
                    {
                        view.Margin = new Thickness(0, 0, 24, 0);
                    }
                }
                else
                {
                    // This 7-unit left margin is the other value that LongPressed compares
                    // against.
                    view.Margin = new Thickness(7, 12, 0, 12);
                    // By precedence, an entry is skipped in two cases. The first is a non-empty
                    // key listed in HideToolbarItems with no text selection module; the second is
                    // the text search key, hidden, with no annotation module. A skipped entry gets
                    // no view, so the toolbar then holds fewer children than the dictionary has
                    // entries.
                    if (!String.IsNullOrEmpty(item.Key) &&
                       (pdfViewer.toolbar.HideToolbarItems.Contains(item.Key) && pdfViewer.textSelectionModule == null) || (item.Key == DefaultPdfViewerItem.TextSearchButton.ToString()
                       && pdfViewer.toolbar.HideToolbarItems.Contains(item.Key) && pdfViewer.annotationModule == null))
                        continue;
                    if (this.isHost)
                    {
                        view.Margin = new Thickness(1, 12, 1, 12);
                    }
                }

                // Final size: every view is 40x40 when the more option is on and 24x24 otherwise,
                // whatever the branches above set.
                if (pdfViewer.isAnnotationMoreOptionEnabled)
                {
                    view.HeightRequest = 40;
                    view.WidthRequest = 40;
                }
                else
                {
                    view.HeightRequest = 24;
                    view.WidthRequest = 24;
                }

              

                // Only icons named here reach the toolbar; an unknown icon value builds a view
                // that is then dropped. Close, More, Undo and Redo are added directly, and of
                // those four only Close gets an AutomationId.
                switch (Icon)
                {
                    case "HighlightIcon":
                        view.AutomationId = highlightText;
                        HighlightButton = view;
                        break;
                    case "SquigglyIcon":
                        view.AutomationId = squigglyText;
                        SquigglyButton = view;
                        break;
                    case "StrikethroughIcon":
                        view.AutomationId = strikeoutText;
                        StrikeoutButton = view;
                        break;
                    case "UnderlineIcon":
                        view.AutomationId = underlineText;
                        UnderlineButton = view;
                        break;
                    case "TextMarkupIcon":
                        view.AutomationId = textMarkupText;
                        TextMarkupButton = view;
                        break;
                    case "ShapeIcon":
                        view.AutomationId = shapeText;
                        ShapeButton = view;
                        break;
                    case "SquareIcon":
                        view.AutomationId = squareText;
                        RectangleButton = view;
                        break;
                    case "CircleIcon":
                        view.AutomationId = circleText;
                        CircleButton = view;
                        break;
                    case "LineIcon":
                        view.AutomationId = lineText;
                        LineButton = view;
                        break;
                    case "ArrowIcon":
                        view.AutomationId = arrowText;
                        ArrowButton = view;
                        break;
                    case "PolylineIcon":
                        view.AutomationId = polylineText;
                        PolylineButton = view;
                        break;
                     case "PolygonIcon":
                        view.AutomationId = polygonText;
                        PolygonButton = view;
                        break;
                    case "CloudShapeIcon":
                        view.AutomationId = cloudText;
                        CloudButton = view;
                        break;
                    case "InkIcon":
                        view.AutomationId = inkText;
                        InkButton = view;
                        break;
                    case "InkEraserIcon":
                        view.AutomationId = inkEraserText;
                        EraserButton = view;
                        break;
                    case "FreeTextIcon":
                        view.AutomationId = freetextText;
                        FreeTextButton = view;
                        break;
                    case "FreeTextFontSizeIcon":
                        view.AutomationId = fontSizeText;
                        FreeTextFontSizeButton = view;
                        break;
                    case "StickyNoteIcon":
                        view.AutomationId = stickynoteText;
                        StickyNoteButton = view;
                        break;
                    case "StampIcon":
                        view.AutomationId = stampText;
                        StampButton = view;
                        break;
                    case "SignatureIcon":
                        view.AutomationId = signatureText;
                        SignatureButton = view;
                        break;
                    case "ColorIcon":
                        view.AutomationId = ColorPickerText;
                        ColorPickerButton = view;
                        break;
                    case "ThicknessIcon":
                        view.AutomationId = thicknessText;
                        ThicknessButton = view;
                        break;
                    case "DeleteIcon":
                        view.AutomationId = DeleteText;
                        DeleteButton = view;
                        break;
                    case "CloseIcon":
                        view.AutomationId = closeText;
                        this.Add(view);
                        break;
                    case "MoreIcon":
                    case "UndoIcon":
                    case "RedoIcon":
                        this.Add(view);
                        break;
                }
            }
            // After all views are added, the toolbar's own margin goes back to its style or
            // default value. The annotation module, when present, is then refreshed.
            this.ClearValue(View.MarginProperty);
            pdfViewer.annotationModule?.RefreshModule();
        }

        private void Icon_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Moves the toolbar into the scrollable toolbar's flyout. With the more option on, the
        /// first press caches and restyles the Undo, More, Redo and, with the editor on, Close
        /// views; later presses reuse the cached views and only hide them. Without the more option,
        /// each visible child gets margins for its layout. LongPressed is raised last in every
        /// case.
        /// </summary>
        void AnnotationsToolbar_LongPressed(object sender, ToolbarLongPressEventArgs e)
        {
            Toolbar toolbar = sender as Toolbar;
            // The first child's left margin is 15 for leading items and 7 otherwise, as set in
            // AddItems. It selects which margin set is applied below; any other value leaves
            // margins unchanged.
            View toolbarView = toolbar.Children[0] as View;
            if (pdfViewer.isAnnotationMoreOptionEnabled)
            {
                // unDoView doubles as the marker that views are already cached, so the lookup runs
                // only while it is null.
                if (unDoView == null)
                {
                    // Dictionary positions are used as child indexes, so every entry must have
                    // produced a child in the same order. The Undo view is taken as the child just
                    // before More, and Close as the child just after it.
                    for (int i = 0; i < ToolbarIconsItems.Count; i++)
                    {
                        if (ToolbarIconsItems.ElementAt(i).Value == "MoreIcon")
                        {
                            View view = toolbar[i] as View;
                            moreOption = view;
                            moreOption.IsVisible = false;
                            View unDoIconView = toolbar[i-1] as View;
                            unDoView = unDoIconView;
                            if (toolbarView.Margin.Left == 15)
                            {
                                // In the leading layout Undo gets (15, 10, 0, 10). More gets a 15
                                // right margin, unless the editor is on; then Close is hidden and
                                // takes that 15 right margin instead.
                                unDoIconView.Margin = new Thickness(15, 10, 0, 10);
                                if (!pdfViewer.isAnnotationEditorEnabled)
                                {
                                    moreOption.Margin = new Thickness(0, 0, 15, 0);
                                }
                                else
                                {
                                    View closeIconView = toolbar[i + 1] as View;
                                    closeItem = closeIconView;
                                    closeItem.IsVisible = false;
                                    closeIconView.Margin = new Thickness(0, 0, 15, 0);
                                }
                            }
                            else if (toolbarView.Margin.Left == 7)
                            {
                                // In the non-leading layout Undo gets an 8 left margin, and More
                                // an 8 right margin when the editor is off.
                                unDoIconView.Margin = new Thickness(8, 10, 0, 10);
                                if (!pdfViewer.isAnnotationEditorEnabled)
                                {
                                    moreOption.Margin = new Thickness(0, 0, 8, 0);
                                }
                                else
                                {
                                    View closeIconView = toolbar[i + 1] as View;
                                    closeItem = closeIconView;
                                    closeItem.IsVisible = false;
                                    closeIconView.Margin = new Thickness(0, 0, 15, 0);
                                }
                            }
                        }
                        else if (ToolbarIconsItems.ElementAt(i).Value == "RedoIcon")
                        {
                            View view = toolbar[i] as View;
                            reDoView = view;
                            if (toolbarView.Margin.Left == 15)
                            {
                                view.Margin = new Thickness(0, 10, 0, 10);                              
                            }
                            else if (toolbarView.Margin.Left == 7)
                            {
                                view.Margin = new Thickness(1, 10, 0, 10);                               
                            }
                        }
                    }
                    pdfViewer._scrollableToolbar.FlyoutToolbar.Add(toolbar);
                }
                else
                {
                    if (unDoView != null)
                    {
                        unDoView.IsVisible = false;
                    }
                    if (moreOption != null)
                    {
                        moreOption.IsVisible = false;
                    }
                    if (closeItem != null)
                    {
                        closeItem.IsVisible = false;
                    }
                    // On repeat presses Redo's margin is changed only in the non-leading (7)
                    // layout.
                    if (reDoView != null && toolbarView.Margin.Left == 7)
                    {
                        reDoView.Margin = new Thickness(0, 10, 1, 10);
                    }
                    pdfViewer._scrollableToolbar.FlyoutToolbar.Add(toolbar);
                }
            }
            else
            {
                // Children are cast without a null check, so every child must be a View.
                for (int i = 0; i < toolbar.Children.Count; i++)
                {
                    View view = toolbar.Children[i] as View;
                    if (view.IsVisible)
                    {
                        if (toolbarView.Margin.Left == 15)
                        {
                            view.Margin = new Thickness(15, 10, 0, 10);
                        }
                        else if (toolbarView.Margin.Left == 7)
                        {
                            view.Margin = new Thickness(0, 10, 0, 10);
                        }
                    }
                }
                pdfViewer._scrollableToolbar.FlyoutToolbar.Add(toolbar);
            }
            // Subscribers receive this view as the sender, not the inner toolbar.
            if (LongPressed != null)
            {
                LongPressed(this, e);
            }
        }

        /// <summary>
        /// Forwards touches with this view as the sender; nothing happens when there are no
        /// subscribers.
        /// </summary>
        void AnnotationsToolbar_Touch(object sender, ToolbarTouchEventArgs e)
        {
            if (Touch != null)
            {
                Touch(this, e);
            }
        }

        /// <summary>
        /// Dispatches a tap by the item's Name, which is a display name such as "Oval", "Ink
        /// Eraser" or "Increase Font", not the icon keys used by AddItems. Most names switch to an
        /// annotation mode, and the signature-pad names manage the custom stamp and signature
        /// dialog. Thickness and unknown names do nothing.
        /// </summary>
        void AnnotationsToolbar_Tapped(object sender, ToolbarTappedEventArgs e)
        {
            var toolbarItem = e.ToolbarIconsItem.Name;

            // Read once and may be null; Close View and Save check it before redrawing.
            var pageView = pdfViewer.pdfPageView;
            switch (toolbarItem)
            {
                case "Highlight":
                    EnableAnnotationMode(AnnotationType.Highlight);
                    break;
                case "Strikethrough":
                    EnableAnnotationMode(AnnotationType.StrikeOut);
                    break;
                case "Squiggly":
                    EnableAnnotationMode(AnnotationType.Squiggly);
                    break;
                case "Underline":
                    EnableAnnotationMode(AnnotationType.Underline);
                    break;
                case "Rectangle":
                    EnableAnnotationMode(AnnotationType.Square);
                    break;
                case "Oval":
                    EnableAnnotationMode(AnnotationType.Circle);
                    break;
                case "Line":
                    EnableAnnotationMode(AnnotationType.Line);
                    break;
                case "Arrow":
                    EnableAnnotationMode(AnnotationType.Arrow);
                    break;
                case "Polyline":
                    EnableAnnotationMode(AnnotationType.Polyline);
                    break;
                case "Polygon":
                    EnableAnnotationMode(AnnotationType.Polygon);
                    break;
                case "Cloud":
                    EnableAnnotationMode(AnnotationType.Cloud);
                    break;
                case "Ink":
                    EnableAnnotationMode(AnnotationType.Ink);
                    break;
                case "Ink Eraser":
                    EnableAnnotationMode(AnnotationType.Erase);
                    break;
                case "Free Text Annotation":
                    EnableAnnotationMode(AnnotationType.FreeText);
                    break;
                case "Increase Font":
                    pdfViewer.annotationModule.editAnnotation.ShowFontSizePopup(style: BodyLabel);
                    break;
                case "Stickynote":
                    EnableAnnotationMode(AnnotationType.StickyNote);
                    // Sticky note, stamp and signature also call ClearButtonHighlights, which
                    // repositions the signature and stamp stacks.
                    this.ClearButtonHighlights();
                    break;
                case "Stamp":
                    EnableAnnotationMode(AnnotationType.Stamp);
                    this.ClearButtonHighlights();
                    break;
                case "Signature":
                    // Marked open before the mode switch; Close View and Save reset it.
                    isSignatureOpened = true;
                    EnableAnnotationMode(AnnotationType.HandWrittenSignature, true);
                    this.ClearButtonHighlights();
                    break;
                case "ColorPicker":
                    // When words have already been extracted, the cached text lines are cleared
                    // and the page view stops receiving text-selection touches. This happens
                    // before color picker mode starts.
                    if (pdfViewer.isWordExtracted)
                    {
                        pdfViewer.TextLinesCollection.Clear();
                        pdfViewer.freeTextLinesCollection.Clear();
                        pdfViewer.TextSelectGestureGrid.TouchListener.Remove(pageView);
                    }
                    EnableAnnotationMode(AnnotationType.ColorPicker);
                    break;
                case "Thickness":
                    break;
                case "Delete":
                    DeleteAnnotation();
                    break;
                case "Close":
                    // Leaves annotation mode and hides this toolbar before the main toolbar is
                    // shown again. The annotation toolbar is disposed only when no previous
                    // toolbar position was stored.
                    SwitchAnnotationMode(false);
                    this.IsVisible = false;
                    isMaximum = false;
                    if (pdfViewer._previousToolBarPosition == default && pdfViewer.annotationModule != null)
                    {
                        pdfViewer.annotationModule.DisposeAnnotationToolbar();
                    }
                    pdfViewer.toolbarModule.ShowToolbar();
                    break;
                case "SignatureText":
                    // Each signature tab starts from an empty grid and pad. Only the typed-text
                    // tab enables Save up front; draw and upload start with it disabled.
                    pdfViewer.signatureGrid.Children.Clear();
                    pdfViewer.signatureView.Clear();
                    pdfViewer.signatureButtons.EnableSaveButton(true);
                    typeSignature_Clicked();
                    break;
                case "SignatureDraw":
                    pdfViewer.signatureGrid.Children.Clear();
                    pdfViewer.signatureView.Clear();
                    pdfViewer.signatureButtons.EnableSaveButton(false);
                    drawSignature_Clicked();
                    break;
                case "SignatureUpload":
                    pdfViewer.signatureGrid.Children.Clear();
                    pdfViewer.signatureView.Clear();
                    pdfViewer.signatureButtons.EnableSaveButton(false);
                    uploadImageSignature_Clicked();
                    break;
                case "Custom":
                    // Discards the pending stamp, both its paths and its typed text.
                    customStamp.SignaturePaths.Clear();
                    customStamp.TextSignature = null;
                    // Replaces each stored path with a new empty PathF but keeps the count, so
                    // three drawn strokes become three empty paths.
                    pdfViewer.signatureView.SignaturePaths = pdfViewer.signatureView.SignaturePaths.Select(x => new PathF()).ToList();
                    SetValue(DeviceSignProperty, null);
                    pdfViewer.annotationModule.isSetValue = false;
                    pdfViewer.signatureView.IsEnabled = true;
                    pdfViewer.dialogService.HideAnnotationPropertiesView();
                    if (signatureOptions != null)
                        signatureOptions.SetValue(IsVisibleProperty, false);
                    pdfViewer.clearView.SetValue(IsVisibleProperty, false);
                    pdfViewer.signatureButtons.SetValue(IsVisibleProperty, false);
                    pdfViewer.annotationModule.formFieldsModule?.PerformActionForSignatureValue();
                    break;
                case "Close View":
                    // Close View first lets the form-fields module act on the signature value,
                    // then discards the pending stamp the same way Custom does.
                    pdfViewer.annotationModule.formFieldsModule?.PerformActionForSignatureValue();
                    customStamp.SignaturePaths.Clear();
                    customStamp.TextSignature = null;                 
                    pdfViewer.signatureView.SignaturePaths = pdfViewer.signatureView.SignaturePaths.Select(x => new PathF()).ToList();
                    SetValue(DeviceSignProperty, null);
                    pdfViewer.annotationModule.isSetValue = false;
                    isSignature = false;
                    pdfViewer.signatureView.IsEnabled = true;
                    pdfViewer.dialogService.HideAnnotationPropertiesView();
                    if (signatureOptions != null)
                        signatureOptions.SetValue(IsVisibleProperty, false);
                    pdfViewer.clearView.SetValue(IsVisibleProperty, false);
                    pdfViewer.signatureButtons.SetValue(IsVisibleProperty, false);
                    this.IsVisible = false;
                    // The signature and stamp buttons go back to the normal icon color and full
                    // opacity only in annotation mode with the aggregate toolbar enabled.
                    if (pdfViewer.isAnnotationModeEnabled && IsAggregateToolbarEnabled)
                    {
                        pdfViewer.annotationModule.annotationToolbarView.SignatureButton.TextColor = pdfViewer.AnnotationToolbarHelper.IconColor;
                        pdfViewer.annotationModule.annotationToolbarView.StampButton.TextColor = pdfViewer.AnnotationToolbarHelper.IconColor;
                        pdfViewer.annotationModule.annotationToolbarView.SignatureButton.Opacity = 1;
                        pdfViewer.annotationModule.annotationToolbarView.StampButton.Opacity = 1;
                    }
                    SwitchAnnotationMode(false);
                    // Returns to the mode that was active before the stamp pad opened. If none was
                    // recorded and annotation mode is on, it uses the viewer's default mode.
                    if (stampAddMode != AnnotationType.None)
                        pdfViewer.SetAnnotationMode(stampAddMode);
                    else if (pdfViewer.isAnnotationModeEnabled)
                        pdfViewer.SetAnnotationMode(pdfViewer.DefaultMode);
                    if (pageView != null)
                        pageView.InvalidateDrawable();
                    isSignatureOpened = false;
                    pdfViewer.isShapeEnabled = false;
                    break;
                case "Save":
                    // Save does nothing unless something was drawn or typed.
                    if (pdfViewer.signatureView.SignaturePaths.Count > 0 || !string.IsNullOrEmpty(customStamp.TextSignature))
                    {
                        // Only the button for the active flow, stamp or signature, is restored to
                        // its normal color.
                        if (pdfViewer.isStampEnabled)
                        {
                            pdfViewer.annotationModule.annotationToolbarView.StampButton.TextColor = pdfViewer.AnnotationToolbarHelper.IconColor;
                            pdfViewer.annotationModule.annotationToolbarView.StampButton.Opacity = 1;
                        }
                        else
                        {
                            pdfViewer.annotationModule.annotationToolbarView.SignatureButton.TextColor = pdfViewer.AnnotationToolbarHelper.IconColor;
                            pdfViewer.annotationModule.annotationToolbarView.SignatureButton.Opacity = 1;
                        }

                        // Drawn paths are copied into a new collection before AddCustomStamps
                        // runs.
                        pdfViewer.CustomStampSettings.SignaturePaths = new ObservableCollection<PathF>(pdfViewer.signatureView.SignaturePaths);
                        AddCustomStamps();
                        signatureCount++;
                        SetValue(DeviceSignProperty, null);
                        pdfViewer.annotationModule.isSetValue = false;
                        pdfViewer.signatureView.IsEnabled = true;
                        // Without the annotation editor, the result becomes a reusable custom
                        // stamp with a preview icon. With the editor, the paths and text go
                        // straight into the document as image and text annotations.
                        if (!pdfViewer.isAnnotationEditorEnabled)
                        {
                            pdfViewer.dialogService.HideAnnotationPropertiesView();
                            // stampCount++ passes the current count, then increments it.
                            AddDeviceCustomStamp(stampCount++);
                            // Each drawn path shows in the icon as a line through its points, in the pad's black.
                            AddImageIcon(customStamp.SignaturePaths.Select(path => (Shape)new Polyline { Points = new PointCollection(path.Points.Select(point => (Point)point).ToArray()), Stroke = Colors.Black }).ToList(), true, "Stamp");
                        }
                        else
                        {
                            pdfViewer.dialogService.HideAnnotationPropertiesView();
                            if (customStamp.SignaturePaths.Count > 0)
                            {
                                pdfViewer.annotationModule.AddImageAnnotation(customStamp.SignaturePaths);
                            }

                            if (customStamp.TextSignature != null)
                            {
                                pdfViewer.annotationModule.AddTextAnnotation(customStamp.TextSignature);
                            }

                            isSignature = false;
                        }
                        // Cleanup mirrors Close View: the pad is emptied, dialogs hidden, the
                        // pending stamp reset, the mode restored and this view hidden.
                        pdfViewer.signatureView.SignaturePaths = pdfViewer.signatureView.SignaturePaths.Select(x => new PathF()).ToList();
                        if (signatureOptions != null)
                            signatureOptions.SetValue(IsVisibleProperty, false);
                        pdfViewer.clearView.SetValue(IsVisibleProperty, false);
                        pdfViewer.signatureButtons.SetValue(IsVisibleProperty, false);
                        pdfViewer.signatureGrid.Children.Clear();
                        pdfViewer.signatureView.Clear();
                        customStamp.SignaturePaths = new List<PathF>();
                        customStamp.SignaturePaths.Clear();
                        customStamp.TextSignature = null;                        
                        SwitchAnnotationMode(false);
                        if (stampAddMode != AnnotationType.None)
                            pdfViewer.SetAnnotationMode(stampAddMode);
                        else if (pdfViewer.isAnnotationModeEnabled)
                            pdfViewer.SetAnnotationMode(pdfViewer.DefaultMode);
                        if (pageView != null)
                            pageView.InvalidateDrawable();
                        this.IsVisible = false;
                        isMaximum = false;
                        isSignatureOpened = false;
                        pdfViewer.isShapeEnabled = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// On any Margin change of this view, toggling is registered again. The cast of this always
        /// succeeds, so RegisterToggled runs every time.
        /// </summary>
        void StampMoreOptionLayoutViewDesktop_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Margin")
            {
                var toolbar = this as AnnotationsToolbarViewDesktop;
                toolbar?.RegisterToggled();
            }
        }

        /// <summary>
        /// Outside host mode, repositions the signature and stamp stacks relative to this toolbar's
        /// margin. For a margin of (10, 0, 20, 0), the signature stack gets (9.5, 0, 13.25, 12) and
        /// the stamp stack gets (0, 0, 19.5, 12).
        /// </summary>
        internal void ClearButtonHighlights()
        {
            if (!this.isHost)
            {
                var margin = this.Margin.Right - 6.75;
                if (signatureStack != null)
                {
                    var left = this.Margin.Left - 0.5;
                    signatureStack.Margin = new Thickness(left, 0, margin, 12);
                }
                if (stampStack != null)
                {
                    var Right = this.Margin.Right - 0.5;
                    stampStack.Margin = new Thickness(0, 0, Right, 12);
                }
            }
        }

        /// <summary>
        /// When shown, hides the first More view found by its dictionary position. When hidden, if
        /// a Close view was cached and no annotation type is active, it closes the annotation
        /// toolbar and restores the main toolbar; otherwise it shows the cached More view again.
        /// </summary>
        internal override void ChangeVisibility(bool isVisible)
        {
                if (isVisible)
                {
                    for (int i = 0; i < ToolbarIconsItems.Count; i++)
                    {
                        if (ToolbarIconsItems.ElementAt(i).Value == "MoreIcon")
                        {
                            View moreOptionView = this[i] as View;
                            moreOptionView.IsVisible = false;
                            break;
                        }
                    }
                }
                else
                {
                    if (closeItem != null && toolbarHelper.AnnotationType == AnnotationType.None)
                    {
                        pdfViewer.dialogService.HideAnnotationPropertiesView();
                        this.SwitchAnnotationMode(false);
                        this.IsVisible = false;
                        pdfViewer.toolbarModule.ShowToolbar();
                        pdfViewer.annotationModule?.DisposeAnnotationToolbar();
                    }
                    else if (moreOption != null)
                    {
                        moreOption.IsVisible = true;
                    }
                }
        }

        internal override void AddItemInToolbar(ToolbarItem toolbarItem, int i)
        {
            // Right is the viewer width minus this width minus 1; for a viewer 800 wide and a
            // toolbar 600 wide it is 199. That value becomes the right margin only when it is less
            // than the toolbar module's total width minus viewBottom's XCenter.
            var Right = this.pdfViewer.Width - this.Width - 1;
            if (Right < pdfViewer.toolbarModule.totalWidth - pdfViewer.viewBottom.XCenter)
            {
                this.Margin = new Thickness(1, 0, Right, 12);
            }
        }
    }
    #endregion
}

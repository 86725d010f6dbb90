namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a class containing the constants used in the Toolbar Layout extension.
    /// </summary>
    internal static class ToolbarConstants
    {
        /// <summary>
        /// Defines the height of the BottomToolbar.
        /// </summary>
        internal static double BottomToolbarHeight = 50d;

        /// <summary>
        /// Defines the width of the MoreOptionToolbar.
        /// </summary>
        internal static double MoreOptionToolbarWidth = 215d;

        /// <summary>
        /// Defines the top margin value of the MoreOptionToolbar.
        /// </summary>
        internal static double MoreOptionToolbarTopMargin = -30d;

        /// <summary>
        /// Defines the width of the StampListViewToolbar.
        /// </summary>
        internal static double StampListViewToolbarWidth = 215d;

        /// <summary>
        /// Defines the top margin value of the ListViewToolbar.
        /// </summary>
        internal static double ListViewToolbarTopMargin = -30d;

        /// <summary>
        /// Defines the height of the StampTabView.
        /// </summary>
        internal static double StampTabViewHeightMobile = 330d;

        /// <summary>
        /// Defines the height of the StampTabView.
        /// </summary>
        internal static double StampTabViewHeightTablet = 317d;

        /// <summary>
        /// Defines the vertical margin of the StampTabView.
        /// </summary>
        internal static double StampTabViewTopMarginMobile = 59.5d;

        /// <summary>
        /// Defines the vertical margin of the StampTabView.
        /// </summary>
        internal static double StampTabViewTopMarginTablet = 77d;

        /// <summary>
        /// Defines the tab bar height of the StampTabView.
        /// </summary>
        internal static double StampTabBarHeight = 33d;

        /// <summary>
        /// Defines the width of the MatchCase Dropdown
        /// </summary>
        internal static double MatchCaseMenuWidth = 190;
        
        /// <summary>
        /// Defines the height of the MatchCase Dropdown
        /// </summary>
        internal static double MatchCaseMenuHeight = 110;

        /// <summary>
        /// Defines the width of the search dialog
        /// </summary>
        internal static double SearchDialogWidth = 800;
        
        /// <summary>
        /// Defines the height of the TopToolbar desktop
        /// </summary>
        internal static double TopToolbarDesktopHeight = 35d;

        /// <summary>
        /// Defines the height of the StampListViewDesktop.
        /// </summary>
        internal static double StampListViewHeightDesktop = 224.2d;

        /// <summary>
        /// Defines the height of the StampListViewItemDesktop.
        /// </summary>
        internal static double StampListViewItemHeightDesktop = 54.2d;

        /// <summary>
        /// Defines the width of the SignatureViewDesktop.
        /// </summary>
        internal static double SignatureViewWidthDesktop = 720.2d;

        /// <summary>
        /// Defines the width of the ListViewDesktop.
        /// </summary>
        internal static double ListViewWidthDesktop = 126.7d;

        /// <summary>
        /// Defines the height of the ColorPicker in desktop.
        /// </summary>
        internal static double ColorPickerDesktop = 25d;

        /// <summary>
        /// Defines the height of the FontSize value in desktop.
        /// </summary>
        internal static double FontSizeListView = 35d;
        
        /// <summary>
        /// Defines the height of the StampListViewMobilePortrait.
        /// </summary>
        internal static double StampListViewHeightMobilePortrait = 300;

        /// <summary>
        /// Defines the height of the StickyNoteIconListViewMobilePortrait.
        /// </summary>
        internal static double StickyNoteIconListView = 300;
		
		/// <summary>
        /// Total width of a single label in the outline extension list item is 400.
        /// </summary>
        internal static double OutlineLabelWidthRequest = 400;
        
		/// <summary>
        /// Total width of a single label in the search extension list item is 400.
        /// </summary>
        internal static double SearchDialogLabelWidthRequest = 400;

        /// <summary>
        /// Total width of the Signature Pad Dialog is 500.
        /// </summary>
        internal static double SignaturePadDialogWidthRequest = 500;

        /// <summary>
        /// Total width of the SfSignaturePad in the Signature Pad Dialog is 380.
        /// </summary>
        internal static double IntegratedSignatureViewlabelWidthRequest = 380;

        /// <summary>
        /// Total width of a label in the Signature Swipeview extension list item is 130.
        /// </summary>
        internal static double SignatureSwipeViewLabelWidthRequest = 130;
		
        /// <summary>
        /// Total width of a single label in the page organizer extension list item is 400.
        /// </summary>
        internal static double PageListViewLabelItemsWidthRequest = 400;

        /// <summary>
        /// Total width of a single label in the sticky node extension list item is 115.
        /// </summary>
        internal static double StickyNoteIconListViewLabelItemsWidthRequest = 115;

        /// <summary>
        /// Total width of a single label in the view mode extension list item is 116.
        /// </summary>
        internal static double ViewModeOptionsLabelItemsWidthRequest = 116;

        /// <summary>
        /// Total width of a single label in Shape annotation extension list item is 132.
        /// </summary>
        internal static double ShapeAnnotationListViewLabelItemsWidthRequest = 132;
		
        /// <summary>
        /// Total width of a single label in Text markup annotation extension list item is 115.
        /// </summary>
        internal static double TextMarkupAnnotationListViewLabelItemsWidthRequest = 115;

        /// <summary>
        /// Total width of the ToolBarButton in the desktop platforms is 60.
        /// </summary>
        internal static double ToolBarButtonIconLabelWidthRequest = 60;

    }
}

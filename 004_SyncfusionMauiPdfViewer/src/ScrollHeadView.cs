using System.ComponentModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Text;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.Themes;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Template that displays the page number details, while scrolling they are moved accordingly.
    /// </summary>
    internal partial class ScrollHeadView : ContentView, ITouchListener, IThemeElement, ITapGestureListener
    {
        #region Fields

        /// <summary>
        /// Refers the attached scrollView.
        /// </summary>
        private SfInteractiveScrollViewExt? m_attachedScrollView;

        /// <summary>
        /// Refers the attached single page view container.
        /// </summary>
        private SinglePageViewContainer? m_attachedView;

        /// <summary>
        /// Refers the pageNavigationDialog.
        /// </summary>
        private PageNavigationDialog? _pageNavigationDialog;

        /// <summary>
        /// Refers the attached pdfviewer (UWP)
        /// </summary>
        private CalvaRo? m_attachedPdfViewerPageView;

        /// <summary>
        /// A content label which displays the page numbers.
        /// </summary>
        private Label? m_contentLabel;
        #endregion

        #region Properties

        /// <summary>
        /// Sets the attached scroll view.
        /// </summary>
        internal SfInteractiveScrollViewExt? AttachedScrollView {
            set
            {
                // Unsubscribe from the previous scroll view first, so it no longer calls back into
                // this head.
                if (m_attachedScrollView != null)
                {
                    m_attachedScrollView.PropertyChanged -= this.OnPropertyChanged;
                }
                m_attachedScrollView = value;
                if (m_attachedScrollView != null)
                {
                    // A synthetic "IsVisible" change runs the handler once right away, dropping
                    // any touch listener registered before this attachment.
                    OnPropertyChanged(m_attachedScrollView, new PropertyChangedEventArgs("IsVisible"));
                    m_attachedScrollView.PropertyChanged += this.OnPropertyChanged;
                }
            }
        }

                /// <summary>
        /// Gets or sets the attached page view.
        /// </summary>
        internal SinglePageViewContainer AttachedView
        {
            set
            {
                m_attachedView = value;
                // Gestures are set up again on every assignment, not once in the constructor.
                this.InitializeGesture();
            }
        }
        
        /// <summary>
        /// Gets or sets a PageNavigation Dialog View
        /// </summary>
        internal PageNavigationDialog PageNavigationDialog
        {
            set
            {
                _pageNavigationDialog = value;
                // A null value only clears the field; nothing is subscribed.
                if (_pageNavigationDialog != null)
                {
                    _pageNavigationDialog.PageNavigationSubmitted += PageNavigationDialog_PageNavigationSubmitted;
                    _pageNavigationDialog.CloseRequested += PageNavigationDialog_CloseRequested;
                }
            }
        }

        /// <summary>
        /// Gets or sets the attached pdfviewer (UWP).
        /// </summary>
        internal CalvaRo AttachedPdfViewerPageView
        {
            set { m_attachedPdfViewerPageView = value; }
        }

        /// <summary>
        /// Gets or sets The scroll head background color.
        /// </summary>
        internal Color ScrollHeadBackgroundColor
        {
            set
            {
                // Like the other appearance setters, this does nothing until the template provides
                // the named child.
                if (GetTemplateChild("scrollheadbackground") is Border scrollHeadBorder) {
                    scrollHeadBorder.BackgroundColor = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets The scroll head border color.
        /// </summary>
        internal Color ScrollHeadBorderColor
        {
            set
            {
                if (GetTemplateChild("scrollheadbackground") is Border scrollHeadBorder) {
                    scrollHeadBorder.Stroke = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets The scroll head border thickness.
        /// </summary>
        internal double ScrollHeadBorderThickness
        {
            set
            {
                if (GetTemplateChild("scrollheadbackground") is Border scrollHeadBorder) {
                    scrollHeadBorder.StrokeThickness = value;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets The scroll head font size.
        /// </summary>
        internal double ScrollHeadFontSize
        {
            set
            {
                if (GetTemplateChild("scrollHeadText") is Label label) {
                    label.FontSize = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets The scroll head text color.
        /// </summary>
        internal Color ScrollHeadTextColor
        {
            set
            {
                if (GetTemplateChild("scrollHeadText") is Label label){
                    label.TextColor = value;
                }
            }
        }

        /// <summary>
        /// The scroll head corner radius
        /// </summary>
        internal double ScrollHeadCornerRadius
        {
            set
            {
                if (GetTemplateChild("scrollheadbackground") is Border scrollHeadBorder) {
                    // A fresh RoundRectangle replaces the shape. ApplyDynamicStyles binds the
                    // corner-radius resource on whatever RoundRectangle is current, so a later
                    // theme change overrides this value.
                    scrollHeadBorder.StrokeShape = new RoundRectangle { CornerRadius = value };
                }
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        ///  Initializes a new instance of the <see cref="ScrollHeadView" /> class.
        /// </summary>
        internal ScrollHeadView(PageLayoutMode pageLayoutMode, CalvaRo pdfviewer)
        {
            // The layout mode must be stored here because HandleScroll reads it on release.
            this.m_pageLayoutMode = pageLayoutMode;
            this.PdfViewer = pdfviewer;
            this.InitializeComponent();
        }

        #region Overrides
        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.StyleId = "StyleIdScrollHead";
            this.Style = GetStyle("S_PdfViewer_ScolllHeadView");
            this.HeightRequest = 36;
            this.WidthRequest = 55;
            this.UpdateAccessbilityForControl();
            DynamicResourceExt.SetStyle(this);
        }

        /// <summary>
        /// Raised when iscreatecompleted changed
        /// unSubscribe OnPropertyChanged  event.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">proper changed event.</param>
        private void OnPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            // Either a visibility change or creation completing drops the touch listener. It is
            // set to null so a repeated event does not remove it twice.
            if (e.PropertyName == "IsVisible" || e.PropertyName == "IsCreateCompleted")
            {
                if (this.m_touchListener != null)
                {
                    this.m_touchListener.RemoveTouchListener(this);
                    this.m_touchListener = null;
                }
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Set the translation value to scroll head and also update the pages.
        /// </summary>
        /// <param name="translatedX">Translated X value.</param>
        private void SetTranslationXAndUpdatePages(double translatedX)
        {
            this.TranslationX = translatedX;
            // Pages are refreshed only in Single layout mode; other modes only move the head.
            if (PdfViewer != null && PdfViewer.PageLayoutMode == PageLayoutMode.Single)
            {
                PdfViewer.UpdatePagesOnScrolling();
            }
        }

        /// <summary>
        /// Change the translation X to the scroll head at zoom level.
        /// </summary>
        internal void ChangeScrollHeadX()
        {
            if (this.IsVisible && this.PdfViewer != null)
            {
                // Without IsAdjust the head sits 5 units left of the offset: an offset of 200
                // gives a TranslationX of 195.
                if (!this.PdfViewer.D_ParentLayout.IsAdjust)
                {
                    this.TranslationX = this.PdfViewer.D_ParentLayout.HorizontalOffset - 5;
                }
                else
                {
                    this.TranslationX = this.PdfViewer.D_ParentLayout.HorizontalOffset;
                }
            }
        }

        /// <summary>
        /// Setting the availability of scroll head template .
        /// </summary>
        /// <param name="value">A value indicating whether the scroll head visibility.</param>
        internal void CanShow(bool value)
        {
            // Show runs only when the head is hidden; hiding happens whenever value is false.
            if (value && this.IsVisible == false)
            {
                this.Show();
            }
            else if (value == false)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// Shows the scroll head.
        /// </summary>
        private void Show()
        {
            this.IsVisible = true;
        }

        /// <summary>
        /// Hides the scroll head.
        /// </summary>
        private void Hide()
        {
            this.IsVisible = false;
        }

        /// <summary>
        /// Moves the scroll head vertically by the given proportion of the available height.
        /// </summary>
        /// <param name="yProportion">Vertical proportion.</param>
        internal void TranslateYTo(double yProportion)
        {
            // The parent must be taller than the head, or there is no room to move it and it stays
            // put. Example: parent 500, head 36, proportion 0.5 gives 0.5 × 464 = 232.
            if (this.Parent is VisualElement parent && parent.Height > this.Height)
            {
                this.TranslationY = yProportion * (parent.Height - this.Height);
            }
        }

        /// <summary>
        /// Moves the scroll head horizontally by the given proportion of the available width.
        /// </summary>
        /// <param name="xProportion">Horizontal proportion.</param>
        internal void TranslateXTo(double xProportion)
        {
            // Same rule horizontally: parent 400, head 55, proportion 0.25 gives 0.25 × 345 =
            // 86.25.
            if (this.Parent is VisualElement parent && parent.Width > this.Width)
            {
                this.SetTranslationXAndUpdatePages(xProportion * (parent.Width - this.Width));
            }
        }

        /// <summary>
        /// Binding scroll head label content.
        /// </summary>
        /// <param name="propertyName">Property name.</param>
        /// <param name="bindingContext">Property context.</param>
        internal void BindTextContent(string propertyName, object bindingContext)
        {
            if (m_contentLabel != null)
            {
                // Detach from the previously found label before looking the template up again.
                m_contentLabel.PropertyChanged -= M_contentLabel_PropertyChanged;
            }
            // If the template has no "scrollHeadText" label, the field becomes null and nothing is
            // bound.
            m_contentLabel = GetTemplateChild("scrollHeadText") as Label;
            if (m_contentLabel != null)
            {
                // propertyName is a binding path resolved against bindingContext.
                m_contentLabel.SetBinding(Label.TextProperty, propertyName);
                m_contentLabel.BindingContext = bindingContext;
                // Removing before adding keeps a single subscription when the lookup returns the
                // same label as before.
                m_contentLabel.PropertyChanged -= M_contentLabel_PropertyChanged;
                m_contentLabel.PropertyChanged += M_contentLabel_PropertyChanged;
            }
        }

        private void M_contentLabel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {

        }

        #endregion

        #endregion

        #region ApplyTemplate
        public void ApplyDynamicStyles()
        {
            DynamicResourceExt.SetStyle(this);
            this.VisualElementSetDynamicResource();
            if (GetTemplateChild("scrollheadbackground") is Border scrollHeadBorder)
            {
                // These resource keys must match the theme dictionary keys exactly as spelled.
                scrollHeadBorder.SetDynamicResource(Border.StrokeProperty, "ScollheadBackgroundPenColor");
                scrollHeadBorder.SetDynamicResource(Border.StrokeThicknessProperty, "ScollheadBackgroundPenThickness");
                // The corner radius is bound only when the current shape is a RoundRectangle.
                if (scrollHeadBorder.StrokeShape is RoundRectangle roundRectangle)
                {
                    roundRectangle.SetDynamicResource(RoundRectangle.CornerRadiusProperty, "ScollheadCornerRadius");
                }
            }
            if (GetTemplateChild("scrollHeadText") is Label label)
            {
                label.SetDynamicResource(Label.FontSizeProperty, "ScrollHeadFontSize");
                label.SetDynamicResource(Label.TextColorProperty, "ScrollHeadTextColor");
                DynamicResourceExt.SetStyle(label);
            }
        }
        #endregion

        #region Dynamic Theme Support
        /// <summary>
        /// To apply control theme.
        /// </summary>
        /// <param name="oldTheme">The old theme.</param>
        /// <param name="newTheme">New theme.</param>
        public void OnControlThemeChanged(string oldTheme, string newTheme)
        {
            this.ApplyDynamicStyles();
        }

        /// <summary>
        /// To apply common theme.
        /// </summary>
        /// <param name="oldTheme">The old theme.</param>
        /// <param name="newTheme">New theme.</param>
        public void OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            this.ApplyDynamicStyles();
        }
        #endregion

        #region ITouchListener
        public void OnTouch(PointerEventArgs e)
        {
            // Only the release of a touch is handled; press and move are ignored.
            if (e.Action == PointerActions.Released)
            {
                this.HandleScroll(e);
            }
        }

        private void HandleScroll(PointerEventArgs e)
        {
            // Scrolling is ended explicitly only in non-continuous layout modes.
            if (e.Action == PointerActions.Released && !(PageLayoutModeDependency.IsContinuous(m_pageLayoutMode)))
            {
                PdfViewer?.EndScroll();
            }
        }

        #endregion

        #region Tap

        public void OnTap(TapEventArgs e)
        {
            // Acts only on a single tap with a loaded document (page count above zero) and a
            // parent layout.
            if (e.TapCount == 1 && PdfViewer != null && PdfViewer.PageCount != 0 &&
                PdfViewer.D_ParentLayout != null)
            {
                // Other annotation inputs, menus and panels are closed before the navigation
                // dialog opens.
                PdfViewer.AnnotationSettings.HideStickyNoteInput();
                PdfViewer.AnnotationSettings.HideTextMarkupContextMenu();
                PdfViewer.AnnotationSettings.HideTextMarkupAnnotationInput();
                PdfViewer.AnnotationsController?.ResetSelectedFreeTextAnnotation();
                PdfViewer.AnnotationSettings.HideShapeAnnotationContextMenu();
                PdfViewer.AnnotationSettings.HideTextSearchInput();
                PdfViewer.AnnotationSettings.HideCommentPanelViewForMobile();
                _pageNavigationDialog?.ShowNavigationDialog();
            }
        }


        #endregion

        #region PageNavigation

        private void PageNavigationDialog_PageNavigationSubmitted(object sender, EventArgs e)
        {
            // The dialog is hidden before navigating.
            this.PdfViewer?.HidePageNavigationDialog();
            if (this.PdfViewer?.D_ParentLayout != null)
            {
                // The flag is true only for the duration of the paging call.
                this.PdfViewer.D_ParentLayout.IsPagenavigation = true;
                // Int64.Parse throws on empty or non-numeric text and on values outside the long
                // range, so the entry must hold a plain integer.
                this.m_attachedScrollView?.PagingScroll(Int64.Parse(_pageNavigationDialog?.EntryPageNumber.Text!));
                this.PdfViewer.D_ParentLayout.IsPagenavigation = false;
            }
        }

        private void PageNavigationDialog_CloseRequested(object sender, EventArgs e)
        {
            // Closing only hides the dialog; the page is not changed.
            this.PdfViewer?.HidePageNavigationDialog();
        }

        #endregion
    }
}

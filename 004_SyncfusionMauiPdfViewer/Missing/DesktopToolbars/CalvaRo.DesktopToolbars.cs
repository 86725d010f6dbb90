using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Pdf;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class CalvaRo
    {
        private List<ToolbarItem> toolbarItems = new List<ToolbarItem>();

        private IDispatcherTimer? toolbarTooltipTimer;

        private View? toolbarTooltipItem;

        private SliderToolbarView? sliderToolbarView;

        private Grid? sliderView;

        private ColorToolbarView? colorToolbarView;

        private ShapeAnnotationsToolbarView? annotationSelectorView;

        private PageLayoutModeToolbar? pageMenuView;


        private Button? clearSignatureButton;

        private AnnotationDialogService? annotationDialogService;

        private AnnotationSelector? annotationSelector;

        private PdfViewerRenderer? pdfViewerRenderer;

        private InkTool? inkTool;

        /// <summary>The tools of the desktop annotation toolbars, and the items kept hidden.</summary>
        internal DesktopToolbarModel toolbar = new DesktopToolbarModel();

        /// <summary>The toolbar whose items scroll; its flyout takes the toolbars that do not fit.</summary>
        internal SfToolbar _scrollableToolbar = new SfToolbar();

        /// <summary>The text selection, while the viewer selects text; null otherwise.</summary>
        internal TextSelectionModule? textSelectionModule;

        /// <summary>The annotation tools of the desktop toolbar, made with the annotation toolbar.</summary>
        internal AnnotationModule? annotationModule;

        internal bool isAnnotationMoreOptionEnabled;

        internal bool isAnnotationEditorEnabled;

        internal bool isAnnotationModeEnabled;

        internal bool isShapeEnabled;

        internal bool isStampEnabled;

        /// <summary>True once the words of the pages have been read into the text line caches.</summary>
        internal bool isWordExtracted;

        /// <summary>The page view the annotation tools act on.</summary>
        internal PdfPageView? pdfPageView;

        /// <summary>The text lines read from each page, by page index.</summary>
        internal Dictionary<int, List<TextLine>> TextLinesCollection { get; } = new Dictionary<int, List<TextLine>>();

        /// <summary>The text lines of the free text annotations, by page index.</summary>
        internal Dictionary<int, List<TextLine>> freeTextLinesCollection = new Dictionary<int, List<TextLine>>();

        /// <summary>The grid that passes touches on the pages to the text selection.</summary>
        internal TextSelectGestureGrid TextSelectGestureGrid { get; } = new TextSelectGestureGrid();

        /// <summary>Where the toolbar stood before it was moved; default while it has not moved.</summary>
        internal Point _previousToolBarPosition;

        /// <summary>The viewer's main toolbar.</summary>
        internal ToolbarModule toolbarModule => this.ToolbarModule;

        /// <summary>The view at the bottom of the viewer.</summary>
        internal ToolbarBottomView viewBottom = new ToolbarBottomView();

        /// <summary>The grid the signature dialog shows its typed, drawn or uploaded signature in.</summary>
        internal Grid signatureGrid = new Grid();

        /// <summary>The pad a signature is drawn on.</summary>
        internal SignaturePadView signatureView = new SignaturePadView();

        internal SignatureButtons signatureButtons = new SignatureButtons();

        /// <summary>Clears the drawn signature.</summary>
        internal Button clearView => this.clearSignatureButton ??= this.CreateClearView();

        /// <summary>Shows and hides the annotation properties view over the pages.</summary>
        internal AnnotationDialogService dialogService => this.annotationDialogService ??= new AnnotationDialogService(this);

        /// <summary>The item view of the page number entry of the desktop toolbar.</summary>
        internal PageEntryBorder? PageEntryBorder { get; set; }

        /// <summary>The text the page number entry shows, e.g. "3 of 10".</summary>
        internal string PageNumberEntryText { get; set; } = string.Empty;

        /// <summary>The format of the page number entry text: the current page, then the page count.</summary>
        internal string PageJumpLabelText => PdfViewerResourceManager.GetString(nameof(this.PageJumpLabelText));

        /// <summary>The text the undo item shows by default.</summary>
        internal string UndoText => PdfViewerResourceManager.GetString(nameof(this.UndoText));

        /// <summary>The text the redo item shows by default.</summary>
        internal string RedoText => PdfViewerResourceManager.GetString(nameof(this.RedoText));

        /// <summary>The items of the viewer's toolbars.</summary>
        internal List<ToolbarItem> ToolbarItems
        {
            get => this.toolbarItems;
            set
            {
                this.toolbarItems = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>The annotation the desktop toolbar restores when a dialog closes in annotation mode.</summary>
        internal AnnotationType DefaultMode { get; set; }

        /// <summary>The state of the desktop annotation toolbar.</summary>
        internal AnnotationToolbarHelper AnnotationToolbarHelper { get; } = new AnnotationToolbarHelper();

        /// <summary>The signature drawn for a custom stamp.</summary>
        internal CustomStampSettings CustomStampSettings { get; } = new CustomStampSettings();

        /// <summary>The fill and stroke colours chosen last in the colour palette.</summary>
        internal ColorPaletteSettings ColorPaletteSettings { get; } = new ColorPaletteSettings();

        /// <summary>The annotation the toolbars are editing, and its colours.</summary>
        internal AnnotationSelector AnnotationSelector => this.annotationSelector ??= new AnnotationSelector(this);

        /// <summary>The annotation the secondary toolbar is editing, and its values.</summary>
        internal SecondaryAnnotationSelector SecondaryAnnotationSelector { get; } = new SecondaryAnnotationSelector();

        /// <summary>The size of the free text drawn.</summary>
        internal PdfViewerRenderer PdfViewerRenderer => this.pdfViewerRenderer ??= new PdfViewerRenderer(this);

        /// <summary>The tool of the ink annotation: ink or eraser.</summary>
        internal InkTool Ink => this.inkTool ??= new InkTool(this);

        internal InkEraserSettings? EraserSettings => this.AnnotationSettings.InkEraser;

        internal TextMarkupAnnotationSettings? Highlight => this.AnnotationSettings.Highlight;

        internal TextMarkupAnnotationSettings? Underline => this.AnnotationSettings.Underline;

        internal FreeTextAnnotationSettings? FreeText => this.AnnotationSettings.FreeText;

        /// <summary>The settings of the shape the secondary toolbar is editing: the circle's, else the square's.</summary>
        internal ShapeAnnotationSettings? ShapeAnnotation => this.SecondaryAnnotationSelector.CurrentAnnotationType == AnnotationType.Circle ? this.AnnotationSettings.Circle : this.AnnotationSettings.Square;

        /// <summary>A button that clears the signature pad.</summary>
        private Button CreateClearView()
        {
            var button = new Button() { Text = PdfViewerResourceManager.GetString("ClearText") };
            button.Clicked += (sender, e) => this.signatureView.Clear();
            return button;
        }

        /// <summary>Picks the annotation mode the toolbar type stands for.</summary>
        internal void SetAnnotationMode(AnnotationType annotationType)
        {
            if (annotationType == AnnotationType.Cloud)
            {
                this.AnnotationSettings.Polygon.BorderStyle = BorderStyle.Cloudy;
            }
            else if (annotationType == AnnotationType.Polygon)
            {
                this.AnnotationSettings.Polygon.BorderStyle = BorderStyle.Solid;
            }

            this.AnnotationMode = annotationType switch
            {
                AnnotationType.Highlight => AnnotationMode.Highlight,
                AnnotationType.Underline => AnnotationMode.Underline,
                AnnotationType.StrikeOut => AnnotationMode.StrikeOut,
                AnnotationType.Squiggly => AnnotationMode.Squiggly,
                AnnotationType.Square => AnnotationMode.Square,
                AnnotationType.Circle => AnnotationMode.Circle,
                AnnotationType.Line => AnnotationMode.Line,
                AnnotationType.Arrow => AnnotationMode.Arrow,
                AnnotationType.Polyline => AnnotationMode.Polyline,
                AnnotationType.Polygon or AnnotationType.Cloud => AnnotationMode.Polygon,
                AnnotationType.Ink => AnnotationMode.Ink,
                AnnotationType.Erase => AnnotationMode.InkEraser,
                AnnotationType.FreeText => AnnotationMode.FreeText,
                AnnotationType.StickyNote => AnnotationMode.StickyNote,
                AnnotationType.Stamp => AnnotationMode.Stamp,
                AnnotationType.HandWrittenSignature => AnnotationMode.Signature,
                _ => AnnotationMode.None,
            };
        }

        /// <summary>Takes the theme's colours for the colour palette.</summary>
        internal void SetThemeBasedColors(string theme)
        {
            this.AnnotationToolbarHelper.IconColor = theme.Contains("Dark") ? Colors.White : Color.FromArgb("#49454F");
        }

        /// <summary>The bounds of the view within the viewer, or null when the viewer does not hold it.</summary>
        internal Rect? GetBounds(IView view)
        {
            double x = 0, y = 0;
            for (var element = view as Element; element != null; element = element.Parent)
            {
                if (element == this)
                {
                    return new Rect(x, y, view.Frame.Width, view.Frame.Height);
                }

                if (element is VisualElement visualElement)
                {
                    x += visualElement.X + visualElement.TranslationX;
                    y += visualElement.Y + visualElement.TranslationY;
                }
            }

            return null;
        }

        /// <summary>Shows the text as the tooltip of the item until the tooltip timer runs out.</summary>
        internal void ShowTooltip(View item, string text)
        {
            if (this.toolbarTooltipItem != null)
            {
                ToolTipProperties.SetText(this.toolbarTooltipItem, null);
            }

            this.toolbarTooltipItem = item;
            ToolTipProperties.SetText(item, text);
            this.StartTooltipTimer();
        }

        /// <summary>Starts the time the shown tooltip stays for again.</summary>
        internal void StartTooltipTimer()
        {
            if (this.toolbarTooltipTimer == null)
            {
                this.toolbarTooltipTimer = this.Dispatcher.CreateTimer();
                this.toolbarTooltipTimer.Interval = TimeSpan.FromSeconds(2);
                this.toolbarTooltipTimer.IsRepeating = false;
                this.toolbarTooltipTimer.Tick += (sender, e) =>
                {
                    if (this.toolbarTooltipItem != null)
                    {
                        ToolTipProperties.SetText(this.toolbarTooltipItem, null);
                        this.toolbarTooltipItem = null;
                    }
                };
            }

            this.toolbarTooltipTimer.Stop();
            this.toolbarTooltipTimer.Start();
        }

        /// <summary>Shows the page layout options.</summary>
        internal void ShowPageMenu()
        {
            this.dialogService.ShowAnnotationPropertiesView(this.pageMenuView ??= new PageLayoutModeToolbar(this));
        }

        /// <summary>Shows the annotation types to pick from.</summary>
        internal void ShowAnnotationSelector()
        {
            this.dialogService.ShowAnnotationPropertiesView(this.annotationSelectorView ??= new ShapeAnnotationsToolbarView(this));
        }

        /// <summary>
        /// Shows the colour palette, a swatch of each of the palette's colours: "BackgroundColor"
        /// picks the fill, anything else the stroke.
        /// </summary>
        internal void ShowPalatte(string colorType)
        {
            this.ViewModel.IsFillColorToolbarVisible = colorType == "BackgroundColor";
            this.ViewModel.IsStrokeColorToolbarVisible = !this.ViewModel.IsFillColorToolbarVisible;
            if (this.colorToolbarView == null)
            {
                this.colorToolbarView = new ColorToolbarView(this);
                foreach (var color in ColorPalette.PaletteColors.Select(Color.FromArgb))
                {
                    var swatch = new ColorGrid(this);
                    swatch.CircleFrame.BackgroundColor = swatch.CircleFrame.Content.BackgroundColor = color;
                    this.colorToolbarView.AddItemInToolbar(new ToolbarItem(new ToolbarColorIcon(color) { Color = color, Content = swatch }, color.ToHex()).AsStripItem(), -1);
                }
            }

            this.colorToolbarView.IsFillColorToolbarVisible = this.ViewModel.IsFillColorToolbarVisible;
            this.colorToolbarView.IsStrokeColorToolbarVisible = this.ViewModel.IsStrokeColorToolbarVisible;
            this.dialogService.ShowAnnotationPropertiesView(this.colorToolbarView);
            this.colorToolbarView.IsVisible = true;
        }

        /// <summary>Shows the slider: "SBorderWidth" sets the thickness and "SOpacity" the opacity.</summary>
        internal void ShowSlider(string sliderType)
        {
            this.sliderToolbarView ??= new SliderToolbarView(this);
            this.sliderToolbarView.IsThicknessToolbarVisible = sliderType == "SBorderWidth";
            this.sliderToolbarView.IsFillOpacityToolbarVisible = sliderType == "SOpacity";
            this.dialogService.ShowAnnotationPropertiesView(this.sliderView ??= this.sliderToolbarView.CreateView());
            this.sliderToolbarView.SetSliderValues();
        }

        internal void AddSticky() => this.AnnotationMode = AnnotationMode.StickyNote;

        internal void UnderlineClicked() => this.AnnotationMode = AnnotationMode.Underline;

        internal void AddLine() => this.AnnotationMode = AnnotationMode.Line;

        internal void AddArrow() => this.AnnotationMode = AnnotationMode.Arrow;

        internal void AddTextbox() => this.AnnotationMode = AnnotationMode.FreeText;

        internal void AddRectangle() => this.AnnotationMode = AnnotationMode.Square;

        internal void AddCircle() => this.AnnotationMode = AnnotationMode.Circle;

        /// <summary>Draws a redaction mark: a rectangle filled and stroked in black.</summary>
        internal void AddRedaction()
        {
            this.AnnotationSettings.Square.Color = Colors.Black;
            this.AnnotationSettings.Square.FillColor = Colors.Black;
            this.AnnotationMode = AnnotationMode.Square;
        }

        internal void ApplyAnnotationMode(AnnotationType annotationType)
        {
            this.SecondaryAnnotationSelector.CurrentAnnotationType = annotationType;
            this.SetAnnotationMode(annotationType);
        }

        internal void ApplyStampMode() => this.AnnotationMode = AnnotationMode.Stamp;

        /// <summary>Turns the ink eraser on, or off when it is on.</summary>
        internal void ToggleEraser()
        {
            this.AnnotationMode = this.AnnotationMode == AnnotationMode.InkEraser ? AnnotationMode.None : AnnotationMode.InkEraser;
        }
    }
}

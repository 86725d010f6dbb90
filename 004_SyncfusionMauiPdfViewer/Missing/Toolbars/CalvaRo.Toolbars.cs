using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PdfViewer
{
    public partial class CalvaRo
    {
        /// <summary>The key of the template of a drop-down list's items.</summary>
        internal const string listViewTemplateKey = "ListViewItemTemplate";

        internal const string dropdownListBackgroundColorResourceKey = "PdfViewerDropdownListBackgroundColor";
        internal const string dropdownListTextColorResourceKey = "PdfViewerDropdownListTextColor";
        internal const string dropdownListHoverColorResourceKey = "PdfViewerDropdownListHoverColor";
        internal const string dropdownListPressedColorResourceKey = "PdfViewerDropdownListPressedColor";
        internal const string pageSizeListViewTextColorResourceKey = "PdfViewerPageSizeListViewTextColor";
        internal const string pageSizeListViewHoverColorResourceKey = "PdfViewerPageSizeListViewHoverColor";
        internal const string pageSizeListViewPressedColorResourceKey = "PdfViewerPageSizeListViewPressedColor";
        internal const string pageViewListViewHoverColorResourceKey = "PdfViewerPageViewListViewHoverColor";
        internal const string FontTypeListViewTextColorResourceKey = "PdfViewerFontTypeListViewTextColor";
        internal const string FontTypeListViewHoverColorResourceKey = "PdfViewerFontTypeListViewHoverColor";
        internal const string FontTypeListViewPressedColorResourceKey = "PdfViewerFontTypeListViewPressedColor";
        internal const string colorPaletteBackgroundColorResourceKey = "PdfViewerColorPaletteBackgroundColor";
        internal const string colorPaletteTextColorResourceKey = "PdfViewerColorPaletteTextColor";
        internal const string colorPaletteLineColorResourceKey = "PdfViewerColorPaletteLineColor";
        internal const string colorPaletteSliderActiveFillColorResourceKey = "PdfViewerColorPaletteSliderActiveFillColor";
        internal const string colorPaletteSliderInActiveFillColorResourceKey = "PdfViewerColorPaletteSliderInActiveFillColor";
        internal const string colorPaletteSliderThumbColorResourceKey = "PdfViewerColorPaletteSliderThumbColor";
        internal const string colorPaletteSliderThumbOverlayColorResourceKey = "PdfViewerColorPaletteSliderThumbOverlayColor";

        private PdfViewerToolbarSettings? toolbarSettingsValue;

        private ToolbarModule? toolbarModuleValue;

        private PdfViewerBase? pdfViewerBaseValue;

        private List<View>? toolbarStripItemsValue;

        /// <summary>Occurs when a setting of the toolbar strips changes; the sender is the settings.</summary>
        internal event PropertyChangedEventHandler? ToolbarStripPropertyChanged;

        /// <summary>The settings of the toolbar strips.</summary>
        internal PdfViewerToolbarSettings ToolbarSettings
        {
            get
            {
                if (this.toolbarSettingsValue == null)
                {
                    this.toolbarSettingsValue = new PdfViewerToolbarSettings();
                    this.toolbarSettingsValue.PropertyChanged += (sender, e) => this.ToolbarStripPropertyChanged?.Invoke(sender, e);
                }

                return this.toolbarSettingsValue;
            }
        }

        /// <summary>What the toolbars' items start on the viewer.</summary>
        internal ToolbarModule ToolbarModule => this.toolbarModuleValue ??= new ToolbarModule(this);

        /// <summary>The style the annotation toolbar gives its items.</summary>
        internal AnnotationToolbarSettings AnnotationToolbarSettings { get; } = new AnnotationToolbarSettings();

        /// <summary>The stamps the stamp menus offer.</summary>
        internal StampSettings StampSettings { get; } = new StampSettings();

        /// <summary>The state the drop-down lists of the toolbar strips share.</summary>
        internal PdfViewerBase pdfViewerBase => this.pdfViewerBaseValue ??= new PdfViewerBase(this);

        /// <summary>The top toolbar strip's items.</summary>
        internal ToolbarStripStack ToolbarStack { get; } = new ToolbarStripStack();

        /// <summary>The bottom toolbar strip's items.</summary>
        internal ToolbarStripStack BottomToolbarStack { get; } = new ToolbarStripStack();

        /// <summary>The toolbar strips: the top one, then the bottom one.</summary>
        internal IList<View> ToolbarStripItems => this.toolbarStripItemsValue ??= new List<View>
        {
            new ToolbarStripItemExt() { Name = "TopToolbar", LayoutContent = new ToolbarStripInnerLayout(this.ToolbarStack) },
            new ToolbarStripItemExt() { Name = "BottomToolbar", LayoutContent = new ToolbarStripInnerLayout(this.BottomToolbarStack) },
        };

        /// <summary>Builds the views of the drop-down lists' templates.</summary>
        internal TemplateContext TemplateContext { get; } = new TemplateContext();

        /// <summary>The theme the drop-down lists take their colours from.</summary>
        internal PdfThemeManager ThemeManager { get; } = new PdfThemeManager();

        /// <summary>The view inside the viewer whose StyleId is the name, or null.</summary>
        internal Element? FindChild(string name)
        {
            return CommonMethods.FindDescendant(this, element => element.StyleId == name);
        }

        /// <summary>Starts placing sticky notes.</summary>
        internal Task StartStickyNoteAnnotationMode()
        {
            this.AnnotationMode = AnnotationMode.StickyNote;
            return Task.CompletedTask;
        }
    }
}

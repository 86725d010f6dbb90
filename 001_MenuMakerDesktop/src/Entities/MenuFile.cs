/*
 * The saved form of one menu: paper size, the list of entries, and style choices kept in
 * dictionaries. Dictionaries keyed by TypeSelection hold one setting per entry type, and those
 * keyed by int hold one per page. The Template-prefixed ones repeat the per-page settings for the
 * template page. Menu's converting constructor writes an instance of this class to the app folder
 * as JSON.
 */
using MenuMakerDesktop.Common;
using MenuMakerDesktop.ViewModels;
using System.Collections.Generic;

namespace MenuMakerDesktop.Entities
{
    public class MenuFile
    {
        public PaperType PaperType { get; set; }
        
        /// <summary>
        /// Compared with PaperWidth to choose the orientation when an older menu is taken over:
        /// width 297 and height 210 give Horizontal, while equal sides give Vertical.
        /// </summary>
        public double PaperHeight { get; set; }
        
        public double PaperWidth { get; set; }
        
        public List<Entry> Entries { get; set; }

        // added in MenuMaker v2 or higher
        public Dictionary<TypeSelection, string> SelectedFontColors { get; set; }

        // added in MenuMaker++ v5 or higher
        public Dictionary<TypeSelection, string> SelectedFontTypes { get; set; }

        public Dictionary<TypeSelection, string> SelectedTextAlignments { get; set; }

        public Dictionary<TypeSelection, string> SelectedFontSizes { get; set; }

        public Dictionary<PagePadding, string> SelectedPagePaddings { get; set; }

        /// <summary>
        /// A public field rather than a property, unlike every other member of this class.
        /// </summary>
        public Dictionary<TypeSelection, string> SelectedTableBackgroundColors;

        /// <summary>
        /// Per-page counterpart of SelectedPagePaddings: the outer key is the page, and the inner
        /// dictionary has the same PagePadding-to-string shape.
        /// </summary>
        public Dictionary<int, Dictionary<PagePadding, string>> SelectedPagePaddingsByPage { get; set; }

        public Dictionary<int, string> SelectedPageBackgrounds { get; set; }
        
        /// <summary>
        /// Opacity is the only per-page setting kept as a number; the others are strings or
        /// annotation lists.
        /// </summary>
        public Dictionary<int, double> SelectedPageOpacities { get; set; }
        
        public Dictionary<int, string> SelectedPageBorderImages { get; set; }
        
        public Dictionary<int, string> SelectedEditedPageBackgrounds { get; set; }
        
        public Dictionary<int, string> PageXmlAnnotations { get; set; }
        
        // added in MenuMaker++ v5.2 or higher
        public Dictionary<int, List<CustomImageAnnotation>> PageCustomImageAnnotations { get; set; }

        //added in MenuMaker++ v5.3 or higher
        public Dictionary<TypeSelection, FontAttributeSelection> SelectedFontAttributes { get; set; }

        //added in MenuMaker++ v5.4 or higher

        public string TablePriceCellWidth { get; set; }

        public string TableBorderLineColor { get; set; }

        public string TableStyle { get; set; }

        // Template Page
        public Dictionary<int, string> TemplatePageXmlAnnotations { get; set; }

        // Template Page
        public Dictionary<int, List<CustomImageAnnotation>> TemplatePageCustomImageAnnotations { get; set; } 

        // Adding new props in menu file at top causes an null Color Exception when 
        // coordinates are calculated.
        // https://github.com/dotnet/maui/issues/21889#issuecomment-1814493668
        public Dictionary<int, string> TemplateSelectedPageBackgrounds { get; set; }
        public Dictionary<int, string> TemplateSelectedPageBorderImages { get; set; }
        public Dictionary<int, string> TemplateSelectedEditedPageBackgrounds { get; set; }
        public Dictionary<int, string> TemplateSelectedPageBackgroundOriginalImages { get; set; }
        public Dictionary<int, string> TemplateSelectedPageBorderOriginalImages { get; set; }
    }
}

using System;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Material Design Font Icons.
    /// </summary>
    internal class ToolbarMaterialFontName
    {
        /// <summary>
        /// Font color picker.
        /// </summary>
        private static string fontcolorpicker;

        /// <summary>
        /// Color picker.
        /// </summary>
        private static string colorpicker;

        /// <summary>
        /// Sticky note icons.
        /// </summary>
        private static string stickynoteicons;


        /// <summary>
        /// Delete icon.
        /// </summary>
        private static string delete;

        /// <summary>
        /// Text markup icon.
        /// </summary>
        private static string textmarkup;

        /// <summary>
        /// Highlight icon.
        /// </summary>
        private static string highlight;

        /// <summary>
        /// Underline icons.
        /// </summary>
        private static string underline;

        /// <summary>
        /// Strike through icons.
        /// </summary>
        private static string strikethrough;

        /// <summary>
        /// Squiggly icons.
        /// </summary>
        private static string squiggly;

        /// <summary>
        /// Free text icons.
        /// </summary>
        private static string freetext;

        /// <summary>
        /// Ink icons.
        /// </summary>
        private static string ink;

        /// <summary>
        /// Shapes icons.
        /// </summary>
        private static string shape;

        /// <summary>
        /// Line icons.
        /// </summary>
        private static string line;

        /// <summary>
        /// Arrow icons.
        /// </summary>
        private static string arrow;

        /// <summary>
        /// Rectangle icons.
        /// </summary>
        private static string rectangle;

        /// <summary>
        /// Circle icons.
        /// </summary>
        private static string circle;

        /// <summary>
        /// Polygon icons.
        /// </summary>
        private static string polygon;

        /// <summary>
        /// Polyline icons.
        /// </summary>
        private static string polyline;

        /// <summary>
        /// Cloud icons.
        /// </summary>
        private static string cloud;

        /// <summary>
        /// Eraser icons.
        /// </summary>
        private static string eraser;

        /// <summary>
        /// Signature icons.
        /// </summary>
        private static string signature;

        /// <summary>
        /// Stamp icons.
        /// </summary>
        private static string stamp;

        /// <summary>
        /// Back icon.
        /// </summary>
        private static string backicon;

        /// <summary>
        /// Close icon.
        /// </summary>
        private static string close;

        /// <summary>
        /// Undo icon.
        /// </summary>
        private static string undo;

        /// <summary>
        /// Redo icon.
        /// </summary>
        private static string redo;

        /// <summary>
        /// Save icon.
        /// </summary>
        private static string save;

        /// <summary>
        /// Annotation icon.
        /// </summary>
        private static string annotation;

        /// <summary>
        /// Search icon.
        /// </summary>
        private static string search;

        /// <summary>
        /// Bookmark icon.
        /// </summary>
        private static string bookmark;

        /// <summary>
        /// Print icons.
        /// </summary>
        private static string print;

        /// <summary>
        /// Zoom in icons.
        /// </summary>
        private static string zoomin;

        /// <summary>
        /// Zoom out icons.
        /// </summary>
        private static string zoomout;

        /// <summary>
        /// Page size icons.
        /// </summary>
        private static string pagesize;

        /// <summary>
        /// File picker icons.
        /// </summary>
        private static string filepicker;

        /// <summary>
        /// Selection mode icons.
        /// </summary>
        private static string selectionmode;

        /// <summary>
        /// Pre page icons.
        /// </summary>
        private static string previouspage;

        /// <summary>
        /// Next page icons.
        /// </summary>
        private static string nextpage;

        /// <summary>
        /// Right arrow icons.
        /// </summary>
        private static string rightarrow;

        /// <summary>
        /// Left arrow icons.
        /// </summary>
        private static string leftarrow;

        /// <summary>
        /// Plus icons.
        /// </summary>
        private static string plus;

        /// <summary>
        /// Opacity icons.
        /// </summary>
        private static string opacity;

        /// <summary>
        /// Continuous page icons.
        /// </summary>
        private static string continuouspage;

        /// <summary>
        /// Single page icons.
        /// </summary>
        private static string singlepage;

        /// <summary>
        /// Double page icons.
        /// </summary>
        private static string doublepage;

        /// <summary>
        /// More option icons.
        /// </summary>
        private static string moreoption;

        /// <summary>
        /// Text color icons.
        /// </summary>
        private static string textcolor;

        /// <summary>
        /// Text size icons.
        /// </summary>
        private static string textsize;

        /// <summary>
        /// Edit icons.
        /// </summary>
        private static string edit;

        /// <summary>
        /// Text fill color icons.
        /// </summary>
        private static string textfillcolor;

        /// <summary>
        /// Thickness icons.
        /// </summary>
        private static string thickness;

        /// <summary>
        /// Stoke color icons.
        /// </summary>
        private static string strokecolor;

        /// <summary>
        /// Notes icons.
        /// </summary>
        private static string notes;

        /// <summary>
        /// Insert icons.
        /// </summary>
        private static string insert;

        /// <summary>
        /// Comment icons.
        /// </summary>
        private static string comment;

        /// <summary>
        /// Key icons.
        /// </summary>
        private static string key;

        /// <summary>
        /// Help icons.
        /// </summary>
        private static string help;

        /// <summary>
        /// Paragraph icons.
        /// </summary>
        private static string paragraph;

        /// <summary>
        /// NewParagraph icons.
        /// </summary>
        private static string newparagraph;

        /// <summary>
        /// PageSettings icons.
        /// </summary>
        private static string pagesettings;

        /// <summary>
        /// Lock icons.
        /// </summary>
        private static string @lock;

        /// <summary>
        /// UnLock icons.
        /// </summary>
        private static string unlock;
        /// <summary>
        /// These three fields follow the same rules as the ones above: static, null until their
        /// setter runs, and shared by every viewer in the process.
        /// </summary>
        private static string zoommode;
        /// <summary>
        /// Holds its own glyph, apart from ZoomIn and ZoomOut; nothing here fills it.
        /// </summary>
        private static string fittopage;
        /// <summary>
        /// Kept apart from fittopage, so each fit option needs its own assignment.
        /// </summary>
        private static string fittowidth;

        /// <summary>
        /// Sets font color picker icon.
        /// </summary>
        internal static string FontColorPicker
        {
            // The setter is static, so one glyph serves every viewer in the process, and a later
            // assignment replaces it for all of them.
            set { fontcolorpicker = value; }
        }

        /// <summary>
        /// Sets color picker icon.
        /// </summary>
        internal static string ColorPicker
        {
            // Stored apart from FontColorPicker, so setting one leaves the other unchanged.
            set { colorpicker = value; }
        }

        /// <summary>
        /// Sets sticky note icons.
        /// </summary>
        internal static string StickyNoteIcons
        {
            // The value is kept exactly as given, with no check for null or an empty string.
            set { stickynoteicons = value; }
        }


        /// <summary>
        /// Sets delete icon.
        /// </summary>
        internal static string Delete
        {
            // Assignment is unconditional, so setting this twice simply overwrites the first
            // value.
            set { delete = value; }
        }

        /// <summary>
        /// Sets markup icon.
        /// </summary>
        internal static string TextMarkup
        {
            // TextMarkup holds its own glyph, and Highlight, Underline, StrikeThrough and Squiggly
            // each need a separate assignment.
            set { textmarkup = value; }
        }

        /// <summary>
        /// Sets highlight icon.
        /// </summary>
        internal static string Highlight
        {
            set { highlight = value; }
        }

        /// <summary>
        /// Sets underline icon.
        /// </summary>
        internal static string Underline
        {
            set { underline = value; }
        }

        /// <summary>
        /// Sets strike through icon.
        /// </summary>
        internal static string StrikeThrough
        {
            set { strikethrough = value; }
        }

        /// <summary>
        /// Sets squiggly icon.
        /// </summary>
        internal static string Squiggly
        {
            set { squiggly = value; }
        }

        /// <summary>
        /// Sets free text icon.
        /// </summary>
        internal static string FreeText
        {
            // FreeText is independent of TextColor, TextSize and TextFillColor, which have their
            // own fields.
            set { freetext = value; }
        }

        /// <summary>
        /// Sets ink icon.
        /// </summary>
        internal static string Ink
        {
            set { ink = value; }
        }

        /// <summary>
        /// Sets Shape icon.
        /// </summary>
        internal static string Shape
        {
            // Shape is separate from the individual shape glyphs below, so filling it does not
            // fill Line, Arrow or the others.
            set { shape = value; }
        }

        /// <summary>
        /// Sets Line icon.
        /// </summary>
        internal static string Line
        {
            set { line = value; }
        }

        /// <summary>
        /// Sets Arrow icon.
        /// </summary>
        internal static string Arrow
        {
            set { arrow = value; }
        }

        /// <summary>
        /// Sets rectangle icon.
        /// </summary>
        internal static string Rectangle
        {
            set { rectangle = value; }
        }

        /// <summary>
        /// Sets circle icon.
        /// </summary>
        internal static string Circle
        {
            set { circle = value; }
        }

        /// <summary>
        /// Sets polygon icon.
        /// </summary>
        internal static string Polygon
        {
            set { polygon = value; }
        }

        /// <summary>
        /// Sets polyline icon.
        /// </summary>
        internal static string Polyline
        {
            set { polyline = value; }
        }

        /// <summary>
        /// Sets cloud icon.
        /// </summary>
        internal static string Cloud
        {
            // Cloud has its own field, separate from Polygon and Polyline.
            set { cloud = value; }
        }

        /// <summary>
        /// Sets eraser icon.
        /// </summary>
        internal static string Eraser
        {
            set { eraser = value; }
        }

        /// <summary>
        /// Sets signature icon.
        /// </summary>
        internal static string Signature
        {
            set { signature = value; }
        }

        /// <summary>
        /// Sets stamp icon.
        /// </summary>
        internal static string Stamp
        {
            set { stamp = value; }
        }

        /// <summary>
        /// Sets Back icon.
        /// </summary>
        internal static string BackIcon
        {
            // BackIcon writes backicon, a field apart from LeftArrow and PreviousPage.
            set { backicon = value; }
        }

        /// <summary>
        /// Sets close icon.
        /// </summary>
        internal static string Close
        {
            set { close = value; }
        }

        /// <summary>
        /// Sets undo icon.
        /// </summary>
        internal static string Undo
        {
            // The setters take no lock, so if two threads assign the same property, the last write
            // wins.
            set { undo = value; }
        }

        /// <summary>
        /// Sets redo icon.
        /// </summary>
        internal static string Redo
        {
            set { redo = value; }
        }

        /// <summary>
        /// Sets save icon.
        /// </summary>
        internal static string Save
        {
            set { save = value; }
        }

        /// <summary>
        /// Sets annotation icon.
        /// </summary>
        internal static string Annotation
        {
            set { annotation = value; }
        }

        /// <summary>
        /// Sets search icon.
        /// </summary>
        internal static string Search
        {
            set { search = value; }
        }

        /// <summary>
        /// Sets bookmark icon.
        /// </summary>
        internal static string Bookmark
        {
            set { bookmark = value; }
        }

        /// <summary>
        /// Sets print icon.
        /// </summary>
        internal static string Print
        {
            set { print = value; }
        }

        /// <summary>
        /// Sets zoom in icon.
        /// </summary>
        internal static string ZoomIn
        {
            // ZoomIn and ZoomOut fill separate fields and can be set in either order.
            set { zoomin = value; }
        }

        /// <summary>
        /// Sets zoom out icon.
        /// </summary>
        internal static string ZoomOut
        {
            set { zoomout = value; }
        }

        /// <summary>
        /// Sets page size icon.
        /// </summary>
        internal static string PageSize
        {
            set { pagesize = value; }
        }

        /// <summary>
        /// Sets file picker icon.
        /// </summary>
        internal static string FilePicker
        {
            set { filepicker = value; }
        }

        /// <summary>
        /// Sets selection mode icon.
        /// </summary>
        internal static string SelectionMode
        {
            set { selectionmode = value; }
        }

        /// <summary>
        /// Sets previous icon.
        /// </summary>
        internal static string PreviousPage
        {
            // PreviousPage and NextPage are distinct from LeftArrow and RightArrow, so all four
            // must be assigned separately.
            set { previouspage = value; }
        }

        /// <summary>
        /// Sets next page icon.
        /// </summary>
        internal static string NextPage
        {
            set { nextpage = value; }
        }

        /// <summary>
        /// Sets right arrow icon.
        /// </summary>
        internal static string RightArrow
        {
            set { rightarrow = value; }
        }

        /// <summary>
        /// Sets left arrow icon.
        /// </summary>
        internal static string LeftArrow
        {
            set { leftarrow = value; }
        }

        /// <summary>
        /// Sets plus icon.
        /// </summary>
        internal static string Plus
        {
            // Plus is not tied to ZoomIn or Insert, and each keeps its own value.
            set { plus = value; }
        }

        /// <summary>
        /// Sets opacity icon.
        /// </summary>
        internal static string Opacity
        {
            set { opacity = value; }
        }

        /// <summary>
        /// Sets continuous page icon.
        /// </summary>
        internal static string ContinuousPage
        {
            // ContinuousPage, SinglePage and DoublePage are independent, and each stays null until
            // assigned.
            set { continuouspage = value; }
        }

        /// <summary>
        /// Sets single page icon.
        /// </summary>
        internal static string SinglePage
        {
            set { singlepage = value; }
        }

        /// <summary>
        /// Sets double page icon.
        /// </summary>
        internal static string DoublePage
        {
            set { doublepage = value; }
        }

        /// <summary>
        /// Sets more option icon.
        /// </summary>
        internal static string MoreOption
        {
            // Like every field here, this keeps the last value given until the process ends,
            // because nothing resets it.
            set { moreoption = value; }
        }

        /// <summary>
        /// Sets text color icon.
        /// </summary>
        internal static string TextColor
        {
            // TextColor, TextFillColor and StokeColor each store to their own field.
            set { textcolor = value; }
        }

        /// <summary>
        /// Sets text size icon.
        /// </summary>
        internal static string TextSize
        {
            set { textsize = value; }
        }

        /// <summary>
        /// Sets edit icon.
        /// </summary>
        internal static string Edit
        {
            set { edit = value; }
        }

        /// <summary>
        /// Sets text fill color icon.
        /// </summary>
        internal static string TextFillColor
        {
            set { textfillcolor = value; }
        }

        /// <summary>
        /// Sets thickness icon.
        /// </summary>
        internal static string Thickness
        {
            set { thickness = value; }
        }

        /// <summary>
        /// Sets stroke color icon.
        /// </summary>
        internal static string StokeColor
        {
            // The property is spelled StokeColor, while its backing field is strokecolor, so
            // callers must use the property name as spelled.
            set { strokecolor = value; }
        }

        /// <summary>
        /// Sets notes icon.
        /// </summary>
        internal static string Notes
        {
            set { notes = value; }
        }

        /// <summary>
        /// Sets insert icon.
        /// </summary>
        internal static string Insert
        {
            set { insert = value; }
        }

        /// <summary>
        /// Sets comment icon.
        /// </summary>
        internal static string Comment
        {
            set { comment = value; }
        }

        /// <summary>
        /// Sets key icon.
        /// </summary>
        internal static string Key
        {
            // Key has its own field, unrelated to Lock and UnLock.
            set { key = value; }
        }

        /// <summary>
        /// Sets help icon.
        /// </summary>
        internal static string Help
        {
            set { help = value; }
        }

        /// <summary>
        /// Sets paragraph icon.
        /// </summary>
        internal static string Paragraph
        {
            set { paragraph = value; }
        }

        /// <summary>
        /// Sets new paragraph icon.
        /// </summary>
        internal static string NewParagraph
        {
            // NewParagraph is separate from Paragraph, so assigning one leaves the other null if
            // it was never set.
            set { newparagraph = value; }
        }

        /// <summary>
        /// Sets page settings icon.
        /// </summary>
        internal static string PageSettings
        {
            set { pagesettings = value; }
        }

        /// <summary>
        /// Sets lock icon.
        /// </summary>
        internal static string Lock
        {
            // The field is written as @lock because lock is a C# keyword, and the prefix only
            // escapes the name.
            set { @lock = value; }
        }

        /// <summary>
        /// Sets unlock icon.
        /// </summary>
        internal static string UnLock
        {
            // UnLock stores into unlock, separate from @lock, so each state needs its own glyph.
            set { unlock = value; }
        }

        /// <summary>
        /// Like the setters above, this one does no validation, and the value is kept as given
        /// until it is replaced.
        /// </summary>
        internal static string ZoomMode
        {
            set { zoommode = value; }
        }

        /// <summary>
        /// FitToPage and FitToWidth are independent of ZoomMode and of each other.
        /// </summary>
        internal static string FitToPage
        {
            set { fittopage = value; }
        }

        internal static string FitToWidth
        {
            set { fittowidth = value; }
        }
    }
}

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The texts of the desktop toolbars, by resource name, in the neutral culture.
    /// </summary>
    internal static class PdfViewerResourceManager
    {
        /// <summary>
        /// Keys are matched case-sensitively, with the default string comparer. PageJumpLabelText
        /// is a format string with two arguments, so page 3 of 10 reads "3 of 10".
        /// </summary>
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>()
        {
            ["AnnotationToolbarText"] = "Text Markup",
            ["HighlightText"] = "Highlight",
            ["UnderlineText"] = "Underline",
            ["StrikeoutText"] = "Strikethrough",
            ["SquigglyText"] = "Squiggly",
            ["ShapeToolText"] = "Shapes",
            ["SquareText"] = "Rectangle",
            ["CircleText"] = "Oval",
            ["LineText"] = "Line",
            ["ArrowText"] = "Arrow",
            ["PolylineText"] = "Polyline",
            ["PolygonText"] = "Polygon",
            ["CloudText"] = "Cloud",
            ["InkText"] = "Ink",
            ["InkEraseText"] = "Ink Eraser",
            ["FreeTextText"] = "Free Text Annotation",
            ["StickyNoteText"] = "Stickynote",
            ["StampText"] = "Stamp",
            ["SignatureText"] = "Signature",
            ["ColorPickerText"] = "Color",
            ["ThicknessText"] = "Thickness",
            ["DeleteText"] = "Delete",
            ["StickyNoteIconsText"] = "Icons",
            ["CloseText"] = "Close",
            ["FontSizeText"] = "Font Size",
            ["ClearText"] = "Clear",
            ["SaveText"] = "Save",
            ["UndoText"] = "Undo",
            ["RedoText"] = "Redo",
            ["PageJumpLabelText"] = "{0} of {1}",
        };

        /// <summary>The text of the resource, or its name when there is none.</summary>
        internal static string GetString(string name)
            => Texts.TryGetValue(name, out var text) ? text : name;
    }
}

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Defines standard icon names used for sticky note annotation.
    /// </summary>
    public enum StickyNoteIcon
    {
        /// <summary>
        /// Note
        /// </summary>	
        Note = 0,
        /// <summary>
        /// Comment
        /// </summary>		
        Comment = 1,
        /// <summary>
        /// Help
        /// </summary>
        Help = 2,

        /// <summary>
        /// Insert
        /// </summary>
        Insert = 3,

        /// <summary>
        /// Key
        /// </summary>
        Key = 4,

        /// <summary>
        /// New Paragraph
        /// </summary>
        NewParagraph = 5,

        /// <summary>
        /// Paragraph
        /// </summary>
        Paragraph = 6
    }
}

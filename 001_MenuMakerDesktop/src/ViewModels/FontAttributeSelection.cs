/*
 * Holds bold, italic and underline flags, each false until a caller sets it.
 */
namespace MenuMakerDesktop.ViewModels
{
    public class FontAttributeSelection
    {
        bool isBold = false;
        bool isItalic = false;
        bool isUnderline = false;
        /// <summary>
        /// Each property has a setter only, so the flags cannot be read through it.
        /// </summary>
        public bool IsBold { set { isBold = value; } }
        public bool IsItalic { set { isItalic = value; } }
        public bool IsUnderline { set { isUnderline = value; } }
    }
}

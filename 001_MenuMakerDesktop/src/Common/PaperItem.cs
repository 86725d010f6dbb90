using MenuMakerDesktop.Common;
using System.ComponentModel;

namespace MenuMakerDesktop.Common
{
    /// <summary>
    /// NotDefined comes first, so an unset PaperType defaults to it rather than to a real size.
    /// </summary>
    public enum PaperType
    {
        NotDefined,
        Letter,
        Legal,
        HalfLetter,
        Square,
        A4,
        A5
    }

    public class PaperItem : INotifyPropertyChanged
    {
        public PaperType PaperType { set; private get; }
        public string PreviewFile { set; private get; }
        public string Title { set; private get; }
        /// <summary>
        /// Display strings for the size in millimeters and inches; Width and Height hold the
        /// numeric size.
        /// </summary>
        public string Milimeters { set; private get; }
        public string Inches { set; private get; }
        public double Width { set; private get; }
        public double Height { set; private get; }
        public bool IsLoading { set; private get; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}

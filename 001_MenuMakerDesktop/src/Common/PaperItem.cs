/*
 * Names the supported paper sizes and describes each as a PaperItem. Each item carries a preview
 * file, a title, size labels in millimetres and inches, numeric width and height, and a loading
 * flag.
 */
using MenuMakerDesktop.Common;
using System.ComponentModel;

namespace MenuMakerDesktop.Common
{
    public enum PaperType
    {
        /// <summary>
        /// As the first member, this is the enum's default value.
        /// </summary>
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
        public PaperType PaperType { get; set; }
        public string PreviewFile { get; set; }
        public string Title { get; set; }
        public string Milimeters { get; set; }
        public string Inches { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public bool IsLoading { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}

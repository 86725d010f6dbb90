using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;


namespace MenuMakerDesktop.Entities
{
    /// <summary>
    /// Notifications come from PropertyChanged.Fody weaving; these setters contain no raising code.
    /// </summary>
    public class Menu : INotifyPropertyChanged
    {
        public string Id { get; set; }
        public string Title { get; set; } 
        public string FileUrl { get; set; }
        public bool IsLoading { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}

/*
 * Describes one menu template for display: title and name, its folder and preview file, a category
 * for grouping, its page orientation and an IsLoading flag.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using MenuMakerDesktop.ViewModels;


namespace MenuMakerDesktop.Entities
{
    public class Template : INotifyPropertyChanged
    {
        public string Id { get; set; }
        public string Title { get; set; } 
        public string FolderName { get; set; }
        public string PreviewFile { get; set; }
        public bool IsLoading { get; set; }
        public string Category { get; set; }
        public string Name { get; set; }
        public PageOrientation PageOrientation { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}

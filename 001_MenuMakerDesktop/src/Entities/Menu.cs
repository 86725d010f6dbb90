using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using MenuMakerDesktop.Common;
using MenuMakerDesktop.ViewModels;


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
        public string FileName { get; set; }
        public string Thumbnail { get; set; }
        public DateTime CreateDate { get; set; }
        public PageOrientation Orientation { get; set; }

        public Menu()
        {
        }

        /// <summary>
        /// Takes over a menu saved by an older version, which kept only the menu files: the file
        /// gets a name of its own in the app's folder.
        /// </summary>
        public Menu(MenuFile menuFile)
        {
            Id = Guid.NewGuid().ToString();
            Title = "Menu";
            FileName = $"menu-{Id}.json";
            Orientation = menuFile.PaperWidth > menuFile.PaperHeight ? PageOrientation.Horizontal : PageOrientation.Vertical;
            JsonFile.Write(menuFile, Path.Combine(FileMgmtService.LocalDirectory, FileName));
        }

        public Task<string> GenerateImageAsync() => Task.Run(() => MenuEditorViewModel.GenerateImage(FileName));

        public event PropertyChangedEventHandler PropertyChanged;
    }
}

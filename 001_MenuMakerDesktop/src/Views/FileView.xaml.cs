using MenuMakerDesktop.Common;
using MenuMakerDesktop.Entities;
using MenuMakerDesktop.ViewModels;
using Entry = MenuMakerDesktop.Entities.Entry;
using Menu = MenuMakerDesktop.Entities.Menu;

namespace MenuMakerDesktop.Views;

/// <summary>
/// Makes a new menu from the chosen template ("File") and paper ("Paper"), either of which may be
/// missing, hands it to the gallery as "Selected" and goes back to it.
/// </summary>
public partial class FileView : ContentPage, IQueryAttributable
{
    const string TemplateMenuFile = "menu.json";

    public FileView()
    {
        InitializeComponent();
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // A value of the wrong type counts as missing, as an absent key does.
        var template = query.TryGetValue("File", out var file) ? file as Template : null;
        var paper = query.TryGetValue("Paper", out var size) ? size as PaperItem : null;

        // With no folder name the template is read from directly under the root folder.
        var menuFile = template == null ? null
            : JsonFile.Read<MenuFile>(Path.Combine(FileMgmtService.LocalDirectory, NavigationConstants.RootFolder, template.FolderName ?? string.Empty, TemplateMenuFile));
        // No template, or an unreadable one, gives an empty US Letter page of 8.5 by 11.
        menuFile ??= new MenuFile { PaperType = PaperType.Letter, PaperWidth = 8.5, PaperHeight = 11, Entries = new List<Entry>() };
        // A chosen paper overrides the template's size.
        if (paper != null)
        {
            menuFile.PaperType = paper.PaperType;
            menuFile.PaperWidth = paper.Width;
            menuFile.PaperHeight = paper.Height;
        }

        var id = Guid.NewGuid().ToString();
        var menu = new Menu
        {
            Id = id,
            Title = template?.Title ?? paper?.Title ?? "Menu",
            FileName = $"menu-{id}.json",
            Orientation = menuFile.PaperWidth > menuFile.PaperHeight ? PageOrientation.Horizontal : PageOrientation.Vertical
        };
        // The file is written before the message goes, so it exists when the menu arrives.
        JsonFile.Write(menuFile, Path.Combine(FileMgmtService.LocalDirectory, menu.FileName));

        MessagingCenter.Send(this, "Selected", menu);
        MessagingCenter.Send(this, "EmptyMenu", true);
        // The navigation is queued rather than run inside ApplyQueryAttributes.
        Dispatcher.Dispatch(async () => await Shell.Current.GoToAsync(".."));
    }
}

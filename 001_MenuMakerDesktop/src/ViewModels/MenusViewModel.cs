/*
 * Backs the menu gallery screen. It loads the saved menu list from menus.json in the local
 * directory and exposes it, along with templates and paper items, as bindable collections. It
 * moves between the Menu, Templates and PaperItem states as the user drills down. Commands bound
 * from the view and messages received through ListenForMessage both change the Menus collection,
 * and each add, remove or copy is followed by saveMenus, which rewrites the whole list. Template
 * and paper choices are kept in two fields, so whichever was picked last is sent to FileView
 * together with the other.
 */
using System.Collections.ObjectModel;
using MenuMakerDesktop.Common;
using MenuMakerDesktop.Entities;
using MenuMakerDesktop.Views;
using MenuMakerDesktop.Views.Tutorials;
using Menu = MenuMakerDesktop.Entities.Menu;

namespace MenuMakerDesktop.ViewModels;

public partial class MenusViewModel : BaseViewModel
{
    /// <summary>
    /// Name of the index file, relative to FileMgmtService.LocalDirectory, that holds the
    /// serialized list of menus; the constructor reads it and saveMenus overwrites it.
    /// </summary>
    private const string MENU_LIST_FILE = "menus.json";

    #region Properties
    private readonly object _lock = new object();
    /// <summary>
    /// Last template reported by the TemplateSelected message; ChoosePaperItemCommand passes it to
    /// FileView as File, so it stays null until that message arrives.
    /// </summary>
    private Template? _lastSelectedTemplate;
    /// <summary>
    /// Last paper item reported by the PaperItemSelected message; ChooseTemplateCommand passes it
    /// to FileView as Paper, and it may still be null then.
    /// </summary>
    private PaperItem? _lastSelectedPaperItem;
    /// <summary>
    /// File name of the menu opened for editing. The Selected handler uses it to tell an edited
    /// existing menu (thumbnail updated) from a new one (appended). AddCommand and
    /// SelectFilterCommand reset it to null, so the next Selected message appends.
    /// </summary>
    string lastSelectedMenuId;
    public string LastSelectedMenuId
    {
        get => lastSelectedMenuId;
        set => SetProperty(ref lastSelectedMenuId, value);
    }

    string menuTitle;
    public string MenuTitle 
    { 
        get => menuTitle;
        set => SetProperty(ref menuTitle, value);
    }

    string currentSelectedFilter;
    public string CurrentSelectedFilter
    {
        get => currentSelectedFilter;
        set => SetProperty(ref currentSelectedFilter, value);
    }

    Command<Syncfusion.Maui.ListView.ItemTappedEventArgs> selectMenuCommand;
    public Command<Syncfusion.Maui.ListView.ItemTappedEventArgs> SelectMenuCommand 
    { 
        get => selectMenuCommand;
        set => SetProperty(ref selectMenuCommand, value);
    }

    Command<Template> chooseTemplateCommand;
    public Command<Template> ChooseTemplateCommand
    {
        get => chooseTemplateCommand;
        set => SetProperty(ref chooseTemplateCommand, value);
    }

    Command<PaperItem> choosePaperItemCommand;
    public Command<PaperItem> ChoosePaperItemCommand
    {
        get => choosePaperItemCommand;
        set => SetProperty(ref choosePaperItemCommand, value);
    }

    Command<string> selectFilterCommand;
    public Command<string> SelectFilterCommand
    {
        get => selectFilterCommand;
        set => SetProperty(ref selectFilterCommand, value);
    }

    Command<string> deleteMenuCommand;
    public Command<string> DeleteMenuCommand
    {
        get => deleteMenuCommand;
        set => SetProperty(ref deleteMenuCommand, value);
    }

    Command<string> editMenuCommand;
    public Command<string> EditMenuCommand
    {
        get => editMenuCommand;
        set => SetProperty(ref editMenuCommand, value);
    }

    Command<string> copyCommand;
    public Command<string> CopyCommand
    {
        get => copyCommand;
        set => SetProperty(ref copyCommand, value);
    }

    Command addCommand;
    public Command AddCommand
    {
        get
        {
            return addCommand;
        }
        set
        {
            SetProperty(ref addCommand, value);
        }
    }

    Command backCommand;
    public Command BackCommand
    {
        get
        {
            return backCommand;
        }
        set
        {
            SetProperty(ref backCommand, value);
        }
    }

    Command emptyMenuCommand;
    public Command EmptyMenuCommand
    {
        get
        {
            return emptyMenuCommand;
        }
        set
        {
            SetProperty(ref emptyMenuCommand, value);
        }
    }

    Command saveCommand;
    public Command SaveCommand 
    { 
        get => saveCommand; 
        set => SetProperty(ref saveCommand, value);
    }

    Command privacyPolicyCommand;
    public Command PrivacyPolicyCommand
    {
        get => privacyPolicyCommand;
        set => SetProperty(ref privacyPolicyCommand, value);
    }

    Command termsEulaCommand;
    public Command TermsEulaCommand
    {
        get => termsEulaCommand;
        set => SetProperty(ref termsEulaCommand, value);
    }

    Command tutorialCommand;
    public Command TutorialCommand
    {
        get => tutorialCommand;
        set => SetProperty(ref tutorialCommand, value);
    }

    /// <summary>
    /// Bound list of menus; its contents and order are exactly what saveMenus writes to menus.json.
    /// </summary>
    ObservableCollection<Menu> menus;
    public ObservableCollection<Menu> Menus
    {
        get => menus;
        set => SetProperty(ref menus, value);
    }

    private ObservableCollection<Template> templates;
    public ObservableCollection<Template> Templates
    {
        get => templates;
        set => SetProperty(ref templates, value);
    }

    ObservableCollection<PaperItem> paperItems;
    public ObservableCollection<PaperItem> PaperItems
    {
        get => paperItems;
        set => SetProperty(ref paperItems, value);
    }

    /// <summary>
    /// Full template list from Templates.json; null means not loaded yet, and both addTemplates and
    /// ChooseTemplateCommand load it when null. AddCommand nulls it to force a reload from disk.
    /// </summary>
    List<Template> allTemplates;
    public List<Template> AllTemplates
    {
        get => allTemplates;
        set => SetProperty(ref allTemplates, value);
    }

    /// <summary>
    /// Current step of the gallery; BackCommand walks back from PaperItem to Templates to Menu, and
    /// leaves the page from Menu.
    /// </summary>
    MenuState currentState;
    public MenuState CurrentState
    {
        get => currentState;
        set => SetProperty(ref currentState, value);
    }

    bool isLoading;
    public bool IsLoading
    {
        get => isLoading;
        set => SetProperty(ref isLoading, value);
    }

    bool isTutorialVisible;
    public bool IsTutorialVisible
    {
        get => isTutorialVisible;
        set => SetProperty(ref isTutorialVisible, value);
    }
    #endregion

    #region Constructor 
    public MenusViewModel(Syncfusion.Maui.ListView.SfListView listView)
    {
        // Sets up empty collections and the Menu state first, then loads saved menus, seeds media
        // files, subscribes to messages and creates the commands.
        DisplayTitle = "Gallery";

        Menus = new ObservableCollection<Menu>();
        Templates = new ObservableCollection<Template>();
        PaperItems = new ObservableCollection<PaperItem>();
        CurrentState = MenuState.Menu;
        MenuTitle = "Menu";

        // Load menus instead of MenuFiles
        string filePath = Path.Combine(FileMgmtService.LocalDirectory, MENU_LIST_FILE);
        // When menus.json does not exist, loading is skipped and Menus stays empty.
        if (File.Exists(filePath))
        {
            var content = DataServiceProvider.FileOperationService.ReadFile(MENU_LIST_FILE);
            // When the file service returns null for menus.json, the file is parsed as a list of
            // MenuFile and each entry is converted with the Menu(MenuFile) constructor; otherwise
            // it is parsed directly as a list of Menu.
            if (content == null)
            {
                // MenuFile not found.
                // Previous menu file found - copy to menus.
                List<MenuFile> menuFiles = JsonFile.Read<List<MenuFile>>(filePath);

                foreach (var menuFile in menuFiles)
                {
                    Menus.Add(new Menu(menuFile));
                }
            }
            else 
            {
                var loadedMenus = JsonFile.Read<List<Menu>>(filePath);
                // A null deserialization result leaves Menus empty rather than failing.
                if (loadedMenus != null)
                {
                    foreach (var menu in loadedMenus)
                    {
                        Menus.Add(menu);
                    }
                }
            }
        }

        // copy image files from resources to local folder
        var mediaPath = Path.Combine(FileMgmtService.LocalDirectory, "Media");
        DirectoryInfo directoryInfo = new DirectoryInfo(mediaPath);
        // Only images missing from the Media folder are copied, so files already present there are
        // left as they are.
        foreach (var image in MediaFiles.Images)
        {
            if (!File.Exists(Path.Combine(directoryInfo.FullName, image)))
            {
                FileMgmtService.Copy(image, directoryInfo.FullName);
            }
        }

        // Handles a menu coming back from the editor. A missing thumbnail is first generated from
        // the menu's file. If LastSelectedMenuId matches an entry in Menus, only that entry's
        // thumbnail is refreshed. Otherwise the menu gets a fresh async thumbnail and the current
        // UTC time as CreateDate, and is appended. The list is saved in both cases.
        ListenForMessage<Menu>("Selected", async (selectedMenu) =>
        {
            if (selectedMenu != null)
            {
                if (selectedMenu.Thumbnail == null)
                {
                    selectedMenu.Thumbnail = MenuEditorViewModel.GenerateImage(selectedMenu.FileName);
                }
            }
            var menu = Menus.FirstOrDefault(f => f.FileName.Equals(LastSelectedMenuId));
            if (menu != null)
            {
                menu.Thumbnail = selectedMenu.Thumbnail;
            }
            else 
            {
                selectedMenu.Thumbnail = await selectedMenu.GenerateImageAsync();
                selectedMenu.CreateDate = DateTime.UtcNow;
                Menus.Add(selectedMenu);
            }
            saveMenus();
        });

        // Only records the choice; navigation happens later, when a paper item is chosen.
        ListenForMessage<Template>("TemplateSelected", (t) =>
        {
            _lastSelectedTemplate = t;
        });

        ListenForMessage<PaperItem>("PaperItemSelected", (t) =>
        {
            _lastSelectedPaperItem = t;
        });

        // Delete requests arriving by message share DeleteMenu with DeleteMenuCommand.
        ListenForMessage<string>("DeleteMenu", (t) =>
        {
            DeleteMenu(t);
        });

        // Returns the page to the Menu state and title; the bool payload is ignored.
        ListenForMessage<bool>("EmptyMenu", (t) =>
        {
            CurrentState = MenuState.Menu;
            MenuTitle = "Menu";
        });

        // Drops the menu with the given file name from the list and saves, without deleting its
        // file, then regenerates the image for that file name; an unknown name does nothing.
        ListenForMessage<string>("RefreshMenus", (t) =>
        {
            var menu = Menus.FirstOrDefault(f => f.FileName.Equals(t));
            if (menu != null) 
            {
                Menus.Remove(menu);
                saveMenus();

                MenuEditorViewModel.GenerateImage(t);
            }
        });

        SelectMenuCommand = new Command<Syncfusion.Maui.ListView.ItemTappedEventArgs>(openMenu);
        DeleteMenuCommand = new Command<string>(DeleteMenu);
        EditMenuCommand = new Command<string>(editMenu);
        CopyCommand = new Command<string>(copyMenu);
        SaveCommand = new Command(saveMenus);

        // Opens FileView for the tapped template. When the root folder is missing, templates are
        // extracted from the bundled zip, and AllTemplates is loaded once. The tapped item is
        // matched by Name against that list. A non-vertical template needs a Yes in the warning
        // dialog before navigation continues.
        ChooseTemplateCommand = new Command<Template>(async (Template template) =>
        {
            MenuTitle = "Choose an Option";
            if (template != null)
            {
                // First check if the file exists.
                if (AllTemplates == null)
                {
                    string destinationDir = Path.Combine(FileMgmtService.LocalDirectory, NavigationConstants.RootFolder);
                    if (!Directory.Exists(destinationDir))
                    {
                        // Not found; unzip Templates.
                        sfZipArchive.ExtractToDirectory(destinationDir);
                    }

                    AllTemplates = DataServiceProvider.FileOperationService.LoadTemplates(Path.Combine(destinationDir, "Templates.json"));
                }

                var selectedTemplate = AllTemplates.FirstOrDefault(f => f.Name == template.Name);
                if (selectedTemplate != null)
                {
                    if (selectedTemplate.PageOrientation != PageOrientation.Vertical)
                    {
                        bool answer = await Application.Current.MainPage.DisplayAlert("Warning", $"{selectedTemplate.Name} template is horizontal orientation.  Choose yes to proceed.", "Yes", "No");
                        if (!answer)
                        {
                            return;
                        }
                    }
                    await Shell.Current.GoToAsync(nameof(FileView), new Dictionary<string, object>
                            {
                                ["File"] = selectedTemplate,
                                ["Paper"] = _lastSelectedPaperItem
                            });
                }
            }
        });

        // Opens FileView with the tapped paper item and the template last reported by
        // TemplateSelected; a null paper item only changes the title.
        ChoosePaperItemCommand = new Command<PaperItem>(async (PaperItem paperItem) =>
        {
            MenuTitle = "Choose an Option";
            if (paperItem != null)
            {
                await Shell.Current.GoToAsync(nameof(FileView), new Dictionary<string, object>
                {
                    ["File"] = _lastSelectedTemplate,
                    ["Paper"] = paperItem
                });
            }
        });

        // Switches to the PaperItem step with items from Images/Paper.json filtered by the chosen
        // value. A confirmation dialog comes first whenever any menu in the list has vertical
        // orientation; answering No keeps the current state.
        SelectFilterCommand = new Command<string>(async (string filter) =>
        {
            var menuTemplate = Menus.FirstOrDefault(f => f.Orientation == PageOrientation.Vertical);
            if (menuTemplate != null)
            {
                bool answer = await Application.Current.MainPage.DisplayAlert("Warning", $"{filter} template is horizontal selected.  Choose yes to proceed.", "Yes", "No");
                if (!answer)
                {
                    return;
                }
            }
            CurrentState = MenuState.PaperItem;
            LastSelectedMenuId = null;
            PaperItems = DataServiceProvider.FileOperationService.LoadPaperItems(Path.Combine(FileMgmtService.LocalDirectory, "Images", "Paper.json"), filter);
        });

        // Starts a new menu. Clearing LastSelectedMenuId makes the later Selected message append,
        // and nulling AllTemplates makes addTemplates reload from disk.
        AddCommand = new Command(() =>
        {
            CurrentState = MenuState.Templates;
            LastSelectedMenuId = null;
            AllTemplates = null;
            addTemplates();
        });

        // From Menu it leaves for MenuView through an absolute Shell route; from Templates it
        // returns to Menu; from any other state, including PaperItem, it returns to Templates. The
        // title is reset to Menu each time.
        BackCommand = new Command(() =>
        {
            MenuTitle = "Menu";
            if (CurrentState == MenuState.Menu)
            {
                Shell.Current.GoToAsync($"//{nameof(MenuView)}");
            }
            else if (CurrentState == MenuState.Templates)
            {
                CurrentState = MenuState.Menu;
            }
            else 
            { 
                CurrentState = MenuState.Templates;
            }        
        });

        // Sends the Selected message with this view model as sender and no menu payload.
        EmptyMenuCommand = new Command(() =>
        {
            MessagingCenter.Send(this, "Selected");
        });

        PrivacyPolicyCommand = new Command(openPrivacyPolicy);
        TermsEulaCommand = new Command(openTermsEula);
        TutorialCommand = new Command(openTutorial);
    }
    #endregion

    #region Local Methods
    /// <summary>
    /// Sets the PaperItem state and reads Paper.json without a filter, but only when PaperItems is
    /// null; the constructor creates an empty collection, so an existing list is kept.
    /// </summary>
    private void addPaperItems()
    {
        CurrentState = MenuState.PaperItem;
        var filePath = Path.Combine(FileMgmtService.LocalDirectory, "Images", "Paper.json");
        if (PaperItems == null)
        {
            PaperItems = JsonFile.Read<ObservableCollection<PaperItem>>(filePath);
        }
    }

    /// <summary>
    /// Fills Templates from AllTemplates, extracting the zip first when the root folder is missing.
    /// If Templates.json is absent it returns early and leaves Templates unchanged. The old
    /// collection is cleared and then replaced by a new instance built from AllTemplates.
    /// </summary>
    private void addTemplates()
    {
        string destinationDir = Path.Combine(FileMgmtService.LocalDirectory, NavigationConstants.RootFolder);
        if (!Directory.Exists(destinationDir))
        {
            // Not found; unzip Templates.
            sfZipArchive.ExtractToDirectory(destinationDir);
        }

        var _filePath = Path.Combine(destinationDir, "Templates.json");
        if (!System.IO.File.Exists(_filePath))
        {
            return;
        }

        if (AllTemplates == null)
        {
            AllTemplates = DataServiceProvider.FileOperationService.LoadTemplates(_filePath);
        }

        if (Templates != null)
        {
            Templates.Clear();
        }
        
        Templates = new ObservableCollection<Template>(AllTemplates);
    }

    /// <summary>
    /// Casts the tapped item to Menu and records its file name, so the Selected handler updates
    /// rather than appends it, then pushes the editor page.
    /// </summary>
    private async void openMenu(Syncfusion.Maui.ListView.ItemTappedEventArgs item)
    {
        if (item != null)
        {
            var selectedMenu = (Menu)item.DataItem;
            LastSelectedMenuId = selectedMenu.FileName;
            await Shell.Current.Navigation.PushAsync(new MenuEditorView(selectedMenu));
        }
    }

    /// <summary>
    /// Works like openMenu but looks the menu up by file name; an unknown name does nothing.
    /// </summary>
    private async void editMenu(string fileName)
    {
        var selectedMenu = Menus.FirstOrDefault(f => f.FileName == fileName);
        if (selectedMenu != null)
        {
            LastSelectedMenuId = selectedMenu.FileName;
            await Shell.Current.Navigation.PushAsync(new MenuEditorView(selectedMenu));
        }
    }

    /// <summary>
    /// Adds a duplicate of the menu under a file name of its own.
    /// </summary>
    private void copyMenu(string fileName)
    {
        var menu = Menus.FirstOrDefault(f => f.FileName == fileName);
        if (menu == null)
        {
            return;
        }

        // The copy gets a new GUID as Id and a file name of the form menu-{id}.json, so a GUID of
        // abc gives menu-abc.json. Title and Orientation are carried over, and CreateDate is now
        // in UTC. The menu's file is copied before the thumbnail is generated from the new file.
        var id = Guid.NewGuid().ToString();
        var copy = new Menu { Id = id, Title = menu.Title, FileName = $"menu-{id}.json", Orientation = menu.Orientation, CreateDate = DateTime.UtcNow };
        File.Copy(Path.Combine(FileMgmtService.LocalDirectory, menu.FileName), Path.Combine(FileMgmtService.LocalDirectory, copy.FileName));
        copy.Thumbnail = MenuEditorViewModel.GenerateImage(copy.FileName);
        Menus.Add(copy);
        saveMenus();
    }

    /// <summary>
    /// Removes the menu from the list, with its file and thumbnail.
    /// </summary>
    private void DeleteMenu(string fileName)
    {
        // An unknown file name returns without touching the disk or saving.
        var menu = Menus.FirstOrDefault(f => f.FileName == fileName);
        if (menu == null)
        {
            return;
        }

        // The entry leaves the list before its files are deleted; the thumbnail path is resolved
        // against the local directory and is deleted only when set.
        Menus.Remove(menu);
        File.Delete(Path.Combine(FileMgmtService.LocalDirectory, menu.FileName));
        if (menu.Thumbnail != null)
        {
            File.Delete(Path.Combine(FileMgmtService.LocalDirectory, menu.Thumbnail));
        }
        saveMenus();
    }

    /// <summary>
    /// Opens the privacy page with the system launcher; the returned task is not awaited.
    /// </summary>
    private void openPrivacyPolicy()
    {
        string url = "https://menus.example/MenuMaker/HTML/MenuMakerPrivacy.html";
        Launcher.OpenAsync(url);
    }

    /// <summary>
    /// Opens the terms page the same way, also without awaiting the launcher.
    /// </summary>
    private void openTermsEula()
    {
        string url = "https://menus.example/MenuMaker/HTML/MenuMakerEULA.html";
        Launcher.OpenAsync(url);
    }

    private void openTutorial()
    {
        // Marks the tutorial as visible before switching to TutorialView through an absolute Shell
        // route.
        IsTutorialVisible = true;
        Shell.Current.GoToAsync($"//{nameof(TutorialView)}");
    }

    private void saveMenus()
    {
        // Serializes an array snapshot of Menus and overwrites menus.json; callers run it after
        // each change, and SaveCommand exposes it directly.
        JsonFile.Write(Menus.ToArray(), Path.Combine(FileMgmtService.LocalDirectory, MENU_LIST_FILE));
    }
    #endregion
}

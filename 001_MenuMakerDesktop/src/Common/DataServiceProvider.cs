using System.Collections.ObjectModel;
using MenuMakerDesktop.Entities;
using MenuMakerDesktop.ViewModels;
using Newtonsoft.Json.Linq;

namespace MenuMakerDesktop.Common
{
    public static class DataServiceProvider
    {
        public static FileOperationService FileOperationService { get; } = new FileOperationService();
    }

    public class FileOperationService
    {
        /// <summary>
        /// The text of a list the app keeps in its folder, or null when there is none. A list whose
        /// entries name no file of their own is of the older form (the menu files themselves) and
        /// reads as null too, so the caller takes it over.
        /// </summary>
        public string ReadFile(string fileName)
        {
            var path = Path.Combine(FileMgmtService.LocalDirectory, fileName);
            if (!File.Exists(path))
                return null;
            var content = File.ReadAllText(path);
            var entries = JsonFile.Read<JArray>(path);
            return entries != null && entries.All(e => e is JObject entry && entry.ContainsKey(nameof(Entities.Menu.FileName))) ? content : null;
        }

        public List<Template> LoadTemplates(string path) => JsonFile.Read<List<Template>>(path) ?? new List<Template>();

        /// <summary>
        /// The paper sizes of one orientation (the filter names it; none gives all). The app's list
        /// of sizes is put in place the first time.
        /// </summary>
        public ObservableCollection<PaperItem> LoadPaperItems(string path, string filter)
        {
            if (!File.Exists(path))
                FileMgmtService.Copy(Path.GetFileName(path), Path.GetDirectoryName(path));
            var items = JsonFile.Read<List<PaperItem>>(path) ?? new List<PaperItem>();
            return new ObservableCollection<PaperItem>(items.Where(item => string.IsNullOrEmpty(filter)
                || string.Equals(filter, (item.Width > item.Height ? PageOrientation.Horizontal : PageOrientation.Vertical).ToString(), StringComparison.OrdinalIgnoreCase)));
        }
    }
}

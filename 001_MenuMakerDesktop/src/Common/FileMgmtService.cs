using Microsoft.Maui.Storage;

namespace MenuMakerDesktop.Common
{
    public static class FileMgmtService
    {
        /// <summary>The app's own folder under the user's local application data.</summary>
        public static string LocalDirectory =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), nameof(MenuMakerDesktop));

        /// <summary>Copies a file the app ships into destDir, creating destDir.</summary>
        public static void Copy(string fileName, string destDir)
        {
            Directory.CreateDirectory(destDir);
            using var source = FileSystem.OpenAppPackageFileAsync(fileName).GetAwaiter().GetResult();
            using var target = File.Create(Path.Combine(destDir, fileName));
            source.CopyTo(target);
        }
    }
}

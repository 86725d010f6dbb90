using System.IO.Compression;
using Microsoft.Maui.Storage;

namespace MenuMakerDesktop.Common
{
    /// <summary>The images the app ships for its Media folder.</summary>
    public static class MediaFiles
    {
        public static IEnumerable<string> Images { get; } = new[] { "logo.png", "background.png", "border.png" };
    }

    public static class NavigationConstants
    {
        /// <summary>The folder, under the app's folder, that holds the extracted templates.</summary>
        public const string RootFolder = "Templates";
    }

    public static class sfZipArchive
    {
        const string TemplatesArchive = "Templates.zip";

        /// <summary>Extracts the templates archive the app ships into destDir.</summary>
        public static void ExtractToDirectory(string destDir)
        {
            using var archive = FileSystem.OpenAppPackageFileAsync(TemplatesArchive).GetAwaiter().GetResult();
            ZipFile.ExtractToDirectory(archive, destDir);
        }
    }

    public static class MessageKeys
    {
        public const string SubscriptionStatusChanged = nameof(SubscriptionStatusChanged);
        public const string OldSubscriptionExpired = nameof(OldSubscriptionExpired);
        public const string ClosePopup = nameof(ClosePopup);
    }

    /// <summary>Keys of the app's preferences.</summary>
    public static class TemplateConstants
    {
        public const string SubscriptionType = nameof(SubscriptionType);
        public const string CreateEmailC8X3 = nameof(CreateEmailC8X3);
    }
}

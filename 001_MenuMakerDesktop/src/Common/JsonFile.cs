using Newtonsoft.Json;

namespace MenuMakerDesktop.Common
{
    public static class JsonFile
    {
        /// <summary>A missing, empty or unreadable file reads as null.</summary>
        public static T Read<T>(string path)
        {
            try
            {
                // Only a JSON error is caught; other read errors, such as a denied access, still
                // throw.
                return File.Exists(path) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(path)) : default;
            }
            catch (JsonException)
            {
                return default;
            }
        }

        public static void Write<T>(T obj, string path)
        {
            // Missing parent folders are made first; an existing file is overwritten.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(obj, Formatting.Indented));
        }
    }
}

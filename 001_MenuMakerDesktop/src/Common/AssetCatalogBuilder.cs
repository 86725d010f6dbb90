/*
 * Downloads a JSON catalog from one fixed address and reads each element of its assets array. Each
 * asset's url is split on slashes, and each segment is indexed by the full url. Both dictionaries
 * are rebuilt on every call, so read GroupedAssets and FileNameUrlMapping only after
 * ProcessAssetCatalogAsync finishes.
 */
using MenuMakerDesktop.Entities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace MenuMakerDesktop.Common;

public class AssetCatalogBuilder
{
    public Dictionary<string, List<string>> GroupedAssets { get; set; }
    public Dictionary<string, string> FileNameUrlMapping { get; set; }

    public async Task ProcessAssetCatalogAsync()
    {
        using var httpClient = new HttpClient();
        using var stream = await httpClient.GetStreamAsync(
            "https://media.example/manifest/video.m3u8");

        // The dictionaries are replaced only after the stream is obtained, so a failed request
        // leaves the previous results in place.
        GroupedAssets = new Dictionary<string, List<string>>();
        FileNameUrlMapping = new Dictionary<string, string>();

        using var catalog = JsonDocument.Parse(stream);
        var assets = catalog.RootElement.GetProperty("assets");
        foreach (var asset in assets.EnumerateArray())
        {
            var url = asset.GetProperty("url").GetString();
            var parts = url.Split('/');
            foreach (var part in parts)
            {
                Debug.WriteLine("Part: " + part); 
                var group = "premium-ads";
                if (!GroupedAssets.ContainsKey(group))
                {
                    GroupedAssets[group] = new List<string>();
                }

                GroupedAssets[group].Add(part);
                // A segment shared by several assets maps to the url of the last asset that
                // contains it.
                FileNameUrlMapping[part] = url;
            }
        }
    }
}

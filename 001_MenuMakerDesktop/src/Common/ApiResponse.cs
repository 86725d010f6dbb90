/*
 * Plain data classes that Newtonsoft.Json fills from an upload reply: ApiResponse carries a
 * success flag, error and message lists, and an UploadResult with the stored file's id, name,
 * upload time and variant strings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MenuMakerDesktop.Common;

public class UploadResult
{
    [JsonProperty("id")]
    public string Id { get; set; }

    [JsonProperty("filename")]
    public string Filename { get; set; }

    [JsonProperty("uploaded")]
    public DateTime Uploaded { get; set; }

    [JsonProperty("requireSignedURLs")]
    public bool RequireSignedURLs { get; set; }

    /// <summary>
    /// Stays null when the reply has no variants key.
    /// </summary>
    [JsonProperty("variants")]
    public List<string> Variants { get; set; }
}

public class ApiResponse
{
    [JsonProperty("result")]
    public UploadResult Result { get; set; }

    [JsonProperty("success")]
    public bool Success { get; set; }

    [JsonProperty("errors")]
    public List<string> Errors { get; set; }

    [JsonProperty("messages")]
    public List<string> Messages { get; set; }
}

// Stand-in for the RadioBrowser client library, written for this project. It holds only the members
// the program calls: the result and option types, read from the API's lower-case JSON names.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace RadioBrowser.Models;

/// <summary>A name (e.g. a country code) of a directory list.</summary>
public sealed class NameAndCount
{
    [JsonPropertyName("name")]
    public string Name { get; set; } = string.Empty;
}

/// <summary>One radio station of the directory.</summary>
public sealed class StationInfo
{
    [JsonPropertyName("name")]
    public string Name { get; set; } = string.Empty;

    /// <summary>Stream URL as registered; null when empty or not an absolute URI.</summary>
    [JsonPropertyName("url")]
    [JsonConverter(typeof(UriOrNullConverter))]
    public Uri? Url { get; set; }

    /// <summary>Stream URL after following playlists and redirects; null when empty or invalid.</summary>
    [JsonPropertyName("url_resolved")]
    [JsonConverter(typeof(UriOrNullConverter))]
    public Uri? UrlResolved { get; set; }

    /// <summary>Icon URL; null when empty or invalid.</summary>
    [JsonPropertyName("favicon")]
    [JsonConverter(typeof(UriOrNullConverter))]
    public Uri? Favicon { get; set; }

    /// <summary>Tags, from the API's comma-separated string.</summary>
    [JsonPropertyName("tags")]
    [JsonConverter(typeof(CommaListConverter))]
    public List<string> Tags { get; set; } = [];

    /// <summary>Languages, from the API's comma-separated string.</summary>
    [JsonPropertyName("language")]
    [JsonConverter(typeof(CommaListConverter))]
    public List<string> Language { get; set; } = [];

    [JsonPropertyName("codec")]
    public string Codec { get; set; } = string.Empty;

    /// <summary>Bit rate in kbit/s; 0 when unknown.</summary>
    [JsonPropertyName("bitrate")]
    public int Bitrate { get; set; }

    [JsonPropertyName("clickcount")]
    public int ClickCount { get; set; }

    [JsonPropertyName("votes")]
    public int Votes { get; set; }

    /// <summary>Whether the last check of the stream succeeded (API value 1).</summary>
    [JsonPropertyName("lastcheckok")]
    [JsonConverter(typeof(IntBoolConverter))]
    public bool LastCheckOk { get; set; }
}

/// <summary>Filters of an advanced station search; null or empty ones are not sent.</summary>
public sealed class AdvancedSearchOptions
{
    /// <summary>Codec, e.g. "mp3".</summary>
    public string? Codec { get; set; }

    /// <summary>Two-letter country code, e.g. "JP".</summary>
    public string? Countrycode { get; set; }

    /// <summary>Comma-separated tags; a station must have all of them.</summary>
    public string? TagList { get; set; }
}

/// <summary>The API's 0/1 flags.</summary>
internal sealed class IntBoolConverter : JsonConverter<bool>
{
    public override bool Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        return reader.GetInt32() != 0;
    }

    public override void Write(Utf8JsonWriter writer, bool value, JsonSerializerOptions options) => writer.WriteNumberValue(value ? 1 : 0);
}

/// <summary>An absolute URI from a string; empty, missing or invalid values become null.</summary>
internal sealed class UriOrNullConverter : JsonConverter<Uri?>
{
    public override bool HandleNull => true;

    public override Uri? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        if (reader.TokenType != JsonTokenType.String)
        {
            reader.Skip();
            return null;
        }
        string? text = reader.GetString()?.Trim();
        return !string.IsNullOrEmpty(text) && Uri.TryCreate(text, UriKind.Absolute, out Uri? uri) ? uri : null;
    }

    public override void Write(Utf8JsonWriter writer, Uri? value, JsonSerializerOptions options)
    {
        if (value is null)
        {
            writer.WriteNullValue();
        }
        else
        {
            writer.WriteStringValue(value.OriginalString);
        }
    }
}

/// <summary>A comma-separated string as a list of trimmed, non-empty items.</summary>
internal sealed class CommaListConverter : JsonConverter<List<string>>
{
    public override List<string> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        string? text = reader.GetString();
        return string.IsNullOrEmpty(text)
            ? []
            : [.. text.Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries)];
    }

    public override void Write(Utf8JsonWriter writer, List<string> value, JsonSerializerOptions options) =>
        writer.WriteStringValue(string.Join(',', value));
}

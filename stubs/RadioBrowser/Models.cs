// Stand-in for the RadioBrowser client library, written for this project. It holds only the members
// the program calls: the result and option types, read from the API's lower-case JSON names.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace RadioBrowser.Models;

/// <summary>A name (e.g. a country code) with its number of stations.</summary>
public sealed class NameAndCount
{
    [JsonPropertyName("name")]
    [JsonConverter(typeof(LenientStringConverter))]
    public string Name { get; set; } = string.Empty;

    [JsonPropertyName("stationcount")]
    [JsonConverter(typeof(LenientIntConverter))]
    public int Stationcount { get; set; }
}

/// <summary>One radio station of the directory.</summary>
public sealed class StationInfo
{
    [JsonPropertyName("name")]
    [JsonConverter(typeof(LenientStringConverter))]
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
    [JsonConverter(typeof(LenientStringConverter))]
    public string Codec { get; set; } = string.Empty;

    /// <summary>Bit rate in kbit/s; 0 when unknown.</summary>
    [JsonPropertyName("bitrate")]
    [JsonConverter(typeof(LenientIntConverter))]
    public int Bitrate { get; set; }

    [JsonPropertyName("clickcount")]
    [JsonConverter(typeof(LenientIntConverter))]
    public int ClickCount { get; set; }

    [JsonPropertyName("votes")]
    [JsonConverter(typeof(LenientIntConverter))]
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

/// <summary>A string; null becomes empty, numbers and booleans become their text.</summary>
internal sealed class LenientStringConverter : JsonConverter<string>
{
    public override bool HandleNull => true;

    public override string Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        switch (reader.TokenType)
        {
            case JsonTokenType.String:
                return reader.GetString() ?? string.Empty;
            case JsonTokenType.Number:
            case JsonTokenType.True:
            case JsonTokenType.False:
                using (JsonDocument doc = JsonDocument.ParseValue(ref reader))
                {
                    return doc.RootElement.GetRawText();
                }
            default:
                reader.Skip();
                return string.Empty;
        }
    }

    public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options) => writer.WriteStringValue(value);
}

/// <summary>An integer given as a number or a numeric string; anything else is 0.</summary>
internal sealed class LenientIntConverter : JsonConverter<int>
{
    public override int Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        switch (reader.TokenType)
        {
            case JsonTokenType.Number:
                if (reader.TryGetInt32(out int i))
                {
                    return i;
                }
                return reader.TryGetDouble(out double d) ? (int)Math.Clamp(d, int.MinValue, int.MaxValue) : 0;
            case JsonTokenType.String:
                return int.TryParse(reader.GetString(), System.Globalization.NumberStyles.Integer,
                    System.Globalization.CultureInfo.InvariantCulture, out int parsed) ? parsed : 0;
            default:
                reader.Skip();
                return 0;
        }
    }

    public override void Write(Utf8JsonWriter writer, int value, JsonSerializerOptions options) => writer.WriteNumberValue(value);
}

/// <summary>The API's 0/1 flags (true/false and "1"/"true" strings accepted too).</summary>
internal sealed class IntBoolConverter : JsonConverter<bool>
{
    public override bool Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        switch (reader.TokenType)
        {
            case JsonTokenType.True:
                return true;
            case JsonTokenType.False:
                return false;
            case JsonTokenType.Number:
                return reader.TryGetInt64(out long n) ? n != 0 : reader.GetDouble() != 0;
            case JsonTokenType.String:
                string? s = reader.GetString()?.Trim();
                return s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
            default:
                reader.Skip();
                return false;
        }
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

/// <summary>A comma-separated string as a list of trimmed, non-empty items (a JSON array works too).</summary>
internal sealed class CommaListConverter : JsonConverter<List<string>>
{
    public override bool HandleNull => true;

    public override List<string> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        switch (reader.TokenType)
        {
            case JsonTokenType.String:
                return Split(reader.GetString());
            case JsonTokenType.StartArray:
                var items = new List<string>();
                while (reader.Read() && reader.TokenType != JsonTokenType.EndArray)
                {
                    if (reader.TokenType == JsonTokenType.String)
                    {
                        items.AddRange(Split(reader.GetString()));
                    }
                    else
                    {
                        reader.Skip();
                    }
                }
                return items;
            default:
                reader.Skip();
                return [];
        }
    }

    public override void Write(Utf8JsonWriter writer, List<string> value, JsonSerializerOptions options) =>
        writer.WriteStringValue(string.Join(',', value));

    private static List<string> Split(string? text) =>
        string.IsNullOrEmpty(text)
            ? []
            : [.. text.Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries)];
}

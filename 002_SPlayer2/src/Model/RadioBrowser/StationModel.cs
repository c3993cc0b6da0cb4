/*
 * Plain data holder for one station from a search, with no logic of its own. Every string, list
 * and URI may be null except Codec, which starts as an empty string, and the numeric fields start
 * at 0.
 */
namespace SPlayer2.Model.RadioBrowser;

/// <summary>
/// ラジオブラウザーの検索結果の放送局 1 件
/// </summary>
internal class StationModel
{
    public string? Name { get; set; }
    public Uri? Url { get; set; }
    public Uri? UrlResolved { get; set; }
    public List<string>? Language { get; set; }
    public List<string>? Tags { get; set; }
    public string Codec { get; set; } = string.Empty;
    public bool LastCheckOk { get; set; }
    public Uri? FaviconUrl { get; set; }

    /// <summary>検索した国コード</summary>
    public string? Country { get; set; }
    public int ClickCount { get; set; }
    public int Votes { get; set; }

    /// <summary>ビットレート（kbps）</summary>
    public int BitRate { get; set; }
}

namespace SPlayer2.Model.History;

/// <summary>
/// 再生履歴 1 件
/// </summary>
public class HistoryModel
{
    /// <summary>種類</summary>
    public Define.ModelType HistoryType { get; set; }

    /// <summary>ファイルパスまたは URL</summary>
    public string? LocationPath { get; set; }

    /// <summary>表示名</summary>
    public string? Title { get; set; }

    /// <summary>登録日時</summary>
    public DateTime EntryDate { get; set; }

    /// <summary>コーデック（ストリームのみ）</summary>
    public string? Codec { get; set; }

    /// <summary>アイコンの URL（ストリームのみ）</summary>
    public string? FaviconUrl { get; set; }
}

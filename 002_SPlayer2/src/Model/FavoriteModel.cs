namespace SPlayer2.Model;

/// <summary>
/// お気に入り 1 件（設定ファイルに保存）
/// </summary>
public class FavoriteModel
{
    /// <summary>種類</summary>
    public Define.ModelType FavoriteType { get; set; }

    /// <summary>表示名</summary>
    public string? Title { get; set; }

    /// <summary>ファイルパスまたは URL</summary>
    public string? LocationPath { get; set; }

    /// <summary>コーデック（ストリームのみ）</summary>
    public string? Codec { get; set; }

    /// <summary>アイコンの URL（ストリームのみ）</summary>
    public string? FaviconUrl { get; set; }

    /// <summary>登録日時</summary>
    public DateTime EntryDate { get; set; }

    /// <summary>一覧で選択中かどうか</summary>
    public bool IsSelected { get; set; }
}

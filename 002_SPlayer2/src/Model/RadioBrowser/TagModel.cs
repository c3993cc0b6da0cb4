namespace SPlayer2.Model.RadioBrowser;

/// <summary>
/// ラジオブラウザーの検索タグ
/// </summary>
internal class TagModel
{
    /// <summary>表示名</summary>
    public string? Name { get; set; }

    /// <summary>タグ</summary>
    public string? Value { get; set; }

    /// <summary>検索条件に選択されているかどうか</summary>
    public bool IsSelected { get; set; }
}

namespace SPlayer2.Model.RadioBrowser;

/// <summary>
/// ラジオブラウザーの国（設定ファイルに保存）
/// </summary>
public class CountryModel
{
    /// <summary>表示名（「国名(コード)」またはコード）</summary>
    public string? Name { get; set; }

    /// <summary>国コード</summary>
    public string? Value { get; set; }
}

namespace SPlayer2.Model.Communication;

/// <summary>
/// 後から起動したプロセスが渡すファイル 1 件
/// </summary>
internal class CommunicationItem
{
    /// <summary>ファイルパス</summary>
    public string? FilePath { get; set; }
}

namespace SPlayer2.Model.Communication;

/// <summary>
/// プロセス間で受け渡すファイルの一覧
/// </summary>
internal class CommunicationModel
{
    /// <summary>ファイル一覧</summary>
    public List<CommunicationItem>? Items { get; set; }
}

namespace SPlayer2.Model.EqualizerData;

/// <summary>
/// プリセットの選択肢 1 件
/// </summary>
internal class EqualizerFileModel
{
    /// <summary>表示名（拡張子を除くファイル名）</summary>
    public string DisplayName { get; set; } = string.Empty;

    /// <summary>プリセットファイルのパス</summary>
    public string FullPath { get; set; } = string.Empty;
}

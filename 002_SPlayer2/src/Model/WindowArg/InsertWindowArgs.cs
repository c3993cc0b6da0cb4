using SPlayer2.Model.PlayList;

namespace SPlayer2.Model.WindowArg;

/// <summary>
/// 挿入位置選択画面へ渡す引数
/// </summary>
internal class InsertWindowArgs
{
    /// <summary>挿入先のプレイリスト</summary>
    public PlayListModel? PlayList { get; set; }
}

using System.Collections.ObjectModel;
using SPlayer2.Model.PlayList;

namespace SPlayer2.Model.WindowArg;

/// <summary>
/// タグ情報画面へ渡す引数
/// </summary>
internal class TagsWindowArgs
{
    /// <summary>プレイリストの全項目</summary>
    public ObservableCollection<AbstractItem> PlayItems { get; set; } = [];

    /// <summary>表示する項目</summary>
    public PlayFileItem? CurrentItem { get; set; }
}

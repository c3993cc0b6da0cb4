using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;

namespace RalneNex.View.Trigger.Dialog;

/// <summary>
/// ダイアログ系有り合わせ策
/// </summary>
public interface IDialog
{

    /// <summary>
    /// ダイアログ表示
    /// </summary>
    /// <param name="form">ダイアログ</param>
    public Task<bool> ShowDialog(Window form);

    /// <summary>
    /// Generic over the item type, so each caller names the type it expects back from the dialog's
    /// selection.
    /// </summary>
    public List<T> GetSelectItems<T>();



}

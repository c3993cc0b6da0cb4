/*
 * Shows a yes/no message box through DialogUtil.ShowDialogYesNo for IDialog callers;
 * GetSelectItems returns null.
 */
using System.Threading.Tasks;
using System.Windows;
using RalneNex.Util;

namespace RalneNex.View.Trigger.Dialog;
public class MessageYesNoDialog : IDialog
{
    //メッセージ種別
    readonly DialogUtil.MessageKind _msgType;
    //メッセージ
    readonly string? _message;

    public MessageYesNoDialog(DialogUtil.MessageKind MsgType, string Message) {
        _msgType = MsgType;
        _message = Message;
    }

    public async Task<bool> ShowDialog(Window form) {
        bool ret;
        // Only Yes maps to true; No, or closing the box any other way, gives false.
        if (DialogUtil.ShowDialogYesNo(form, _msgType, _message!) == MessageBoxResult.Yes) {
            ret = true;
        } else {
            ret = false;
        }
        await Task.Run(() => { });
        return ret;
    }

    public System.Collections.Generic.List<T>? GetSelectItems<T>() {
        return null;
    }
}

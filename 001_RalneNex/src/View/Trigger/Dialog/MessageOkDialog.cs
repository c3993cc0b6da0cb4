/*
 * Shows a standard OK message box through DialogUtil.ShowDialogOk for IDialog callers;
 * GetSelectItems returns null.
 */
using System.Threading.Tasks;
using System.Windows;
using RalneNex.Util;

namespace RalneNex.View.Trigger.Dialog;
public class MessageOkDialog :  IDialog
{
    //メッセージ種別
    readonly DialogUtil.MessageKind _msgType;
    //メッセージ
    readonly string? _message;

    public MessageOkDialog(DialogUtil.MessageKind MsgType, string Message) {
        _msgType = MsgType;
        _message = Message;
    }

    public async Task<bool> ShowDialog(Window form) {
        DialogUtil.ShowDialogOk(form, _msgType, _message!);
        await Task.Run(() => { });
        // Reports true however the box was dismissed, since ShowDialogOk's result is not read.
        return true;
    }

    public System.Collections.Generic.List<T>? GetSelectItems<T>() {
        return null;
    }
}

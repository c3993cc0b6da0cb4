/*
 * Shows the program's own OK message window for IDialog callers. ShowDialog fills the window's
 * view model with a title and icon glyph chosen by message kind, the OK button text and the
 * message, then shows it modally over the given owner. It returns DialogResult, or false when that
 * is unset. GetSelectItems returns null.
 */
using System.Threading.Tasks;
using System.Windows;
using RalneNex.Util;
using RalneNex.View.Dialog;
using RalneNex.ViewModel.Dialog;

namespace RalneNex.View.Trigger.Dialog;
public class CustomMessageOkDialog : IDialog
{
    //メッセージ種別
    DialogUtil.MessageKind _msgType;
    //メッセージ
    string? _message;

    //==================================================
    //メッセージコード
    const string MessageBoxTitleExclamation = "MessageBoxTitleExclamation";
    const string MessageBoxTitleInfo = "MessageBoxInfo";
    const string MessageBoxTitleError = "MessageBoxError";
    const string MessageBoxTitleQuestion = "MessageBoxQuestion";
    const string DialogOkButton = "DialogOkButton";
    //==================================================


    public CustomMessageOkDialog(DialogUtil.MessageKind MsgType, string Message) {
        _msgType = MsgType;
        _message = Message;
    }

    public async Task<bool> ShowDialog(Window form) {
        //OKダイアログ
        var win = new CustomOkDialog();
        // The cast throws unless the window's DataContext is already a CustomOkDialogViewModel
        // when the constructor returns.
        var vm = (CustomOkDialogViewModel)win.DataContext;

        // Other kinds keep the view model's own Title and Icon.
        switch (_msgType) {
            case DialogUtil.MessageKind.Exclamation:
                vm.Title = XmlMessageUtil.GetMessageAsAid(MessageBoxTitleExclamation);
                vm.Icon = '\uE814';
                break;
            case DialogUtil.MessageKind.Information:
                vm.Title = XmlMessageUtil.GetMessageAsAid(MessageBoxTitleInfo);
                vm.Icon = '\uE946';
                break;
            case DialogUtil.MessageKind.Error:
                vm.Title = XmlMessageUtil.GetMessageAsAid(MessageBoxTitleError);
                vm.Icon = '\uE783';
                break;
            case DialogUtil.MessageKind.Question:
                vm.Title = XmlMessageUtil.GetMessageAsAid(MessageBoxTitleQuestion);
                vm.Icon = '\uE11B';
                break;
        }


        vm.OkText = XmlMessageUtil.GetMessageAsAid(DialogOkButton);
        vm.Message = _message;

        win.Owner = form;
        // The continuation resumes on the captured UI context, which ShowDialog needs because the
        // window belongs to that thread; with ConfigureAwait(false) it would run on a pool thread
        // and fail.
        await Task.Run(() => { });
        return win.ShowDialog().GetValueOrDefault();
    }

    public System.Collections.Generic.List<T>? GetSelectItems<T>() {
        return null;
    }
}

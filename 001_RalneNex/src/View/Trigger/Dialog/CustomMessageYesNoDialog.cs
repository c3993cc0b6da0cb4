/*
 * Shows the program's own yes/no message window for IDialog callers. ShowDialog fills the window's
 * view model with a title and icon glyph chosen by message kind, the Yes and No button texts and
 * the message, then shows it modally over the given owner. The answer comes from the view model's
 * IsYes, not from DialogResult. GetSelectItems returns null.
 */
using System.Threading.Tasks;
using System.Windows;
using RalneNex.Util;
using RalneNex.View.Dialog;
using RalneNex.ViewModel.Dialog;

namespace RalneNex.View.Trigger.Dialog;
public class CustomMessageYesNoDialog : IDialog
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

    const string DialogYesNoButtonYes = "DialogYesNoButtonYes";
    const string DialogYesNoButtonNo = "DialogYesNoButtonNo";
    //==================================================

    public CustomMessageYesNoDialog(DialogUtil.MessageKind MsgType, string Message) {
        _msgType = MsgType;
        _message = Message;
    }

    public async Task<bool> ShowDialog(Window form) {
        //はい／いいえダイアログ
        var win = new CustomYesNoDialog();
        // The cast throws unless the window's DataContext is already a CustomYesNoDialogViewModel
        // when the constructor returns.
        var vm = (CustomYesNoDialogViewModel)win.DataContext;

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

        vm.YesText = XmlMessageUtil.GetMessageAsAid(DialogYesNoButtonYes);
        vm.NoText = XmlMessageUtil.GetMessageAsAid(DialogYesNoButtonNo);
        vm.Message = _message;

        win.Owner = form;
        // The continuation resumes on the captured UI context, which ShowDialog needs because the
        // window belongs to that thread; with ConfigureAwait(false) it would run on a pool thread
        // and fail.
        await Task.Run(() => { });
        win.ShowDialog();
        // Read only after the modal window has closed, so it holds the value the window left
        // behind.
        return vm.IsYes;
    }

    public System.Collections.Generic.List<T>? GetSelectItems<T>() {
        return null;
    }
}

/*
 * Shows a one-button MicaWPF content dialog with the given message and a localized title chosen by
 * message kind. The title and button text come from XmlMessageUtil lookups keyed by the constants
 * below. The call waits until the dialog closes, then reports true.
 */
using System.Windows;
using RalneNex.Util;
using RalneNex.View.Trigger.Dialog;
using MicaWPF.Controls;
using MicaWPF.Core.Enums;
using MicaWPF.Dialogs;

namespace SPlayer2.View.Trigger.Dialog;

/// <summary>
/// MicaWPF 標準メッセージ表示ダイアログを表示するクラス
/// sourceディレクトリにコピー後そのままコンパイルできるようにするため
/// MessageKind(RalneNex.Util)を使用している
/// </summary>
internal class MicaMessageOkDialog(DialogUtil.MessageKind MsgType, string Message) : IDialog
{
	/// <summary>
	/// These are lookup keys, not display text; each is resolved through
	/// XmlMessageUtil.GetMessageAsAid when the dialog is shown.
	/// </summary>
	private const string MessageBoxTitleExclamation = "MessageBoxTitleExclamation";
	private const string MessageBoxTitleInfo = "MessageBoxInfo";
	private const string MessageBoxTitleError = "MessageBoxError";
	private const string MessageBoxTitleQuestion = "MessageBoxQuestion";
	private const string DialogOkButton = "DialogOkButton";

	private readonly DialogUtil.MessageKind _msgType = MsgType;
	private readonly string _message = Message;

	/// <summary>
	/// This dialog offers no items to pick, so it does not support selection.
	/// </summary>
	public List<T> GetSelectItems<T>() => throw new NotSupportedException();

	/// <summary>
	/// MicaWPFの標準ダイアログ
	/// </summary>
	public async Task<bool> ShowDialog(Window form)
	{
		// A kind with no case below leaves the title empty.
		var msgBoxTitle = string.Empty;
		switch (_msgType)
		{
			case DialogUtil.MessageKind.Exclamation:
				msgBoxTitle = XmlMessageUtil.GetMessageAsAid(MessageBoxTitleExclamation);
				break;
			case DialogUtil.MessageKind.Information:
				msgBoxTitle = XmlMessageUtil.GetMessageAsAid(MessageBoxTitleInfo);
				break;
			case DialogUtil.MessageKind.Error:
				msgBoxTitle = XmlMessageUtil.GetMessageAsAid(MessageBoxTitleError);
				break;
			case DialogUtil.MessageKind.Question:
				msgBoxTitle = XmlMessageUtil.GetMessageAsAid(MessageBoxTitleQuestion);
				break;
		}

		var okMessage = XmlMessageUtil.GetMessageAsAid(DialogOkButton);

		// The cast throws InvalidCastException if the owner window is not a MicaWindow.
		await ContentDialog.ShowAsync(
			(MicaWindow)form,
			_message,
			msgBoxTitle,
			okMessage,
			null,
			null,
			ContentDialogButton.Primary,
			null,
			double.NaN,
			320
		);

		// Returns true however the dialog was closed.
		return true;
	}
}

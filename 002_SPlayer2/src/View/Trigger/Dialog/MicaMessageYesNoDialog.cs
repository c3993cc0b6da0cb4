/*
 * Asks a yes/no question in a MicaWPF content dialog and reports whether Yes was chosen. The title
 * is picked by message kind, and the Yes and No labels come from XmlMessageUtil lookups. The
 * awaited dialog result is reduced to a bool.
 */
using System.Windows;
using RalneNex.Util;
using RalneNex.View.Trigger.Dialog;
using MicaWPF.Controls;
using MicaWPF.Core.Enums;
using MicaWPF.Dialogs;

namespace SPlayer2.View.Trigger.Dialog;

/// <summary>
/// MicaWPF 標準メッセージ表示はい・いいえダイアログを表示するクラス
/// sourceディレクトリにコピー後そのままコンパイルできるようにするため
/// MessageKind(RalneNex.Util)を使用している
/// </summary>
internal class MicaMessageYesNoDialog(DialogUtil.MessageKind MsgType, string Message) : IDialog
{
	private const string MessageBoxTitleExclamation = "MessageBoxTitleExclamation";
	private const string MessageBoxTitleInfo = "MessageBoxInfo";
	private const string MessageBoxTitleError = "MessageBoxError";
	private const string MessageBoxTitleQuestion = "MessageBoxQuestion";
	private const string DialogYesNoButtonYes = "DialogYesNoButtonYes";
	private const string DialogYesNoButtonNo = "DialogYesNoButtonNo";

	private readonly DialogUtil.MessageKind _msgType = MsgType;
	private readonly string _message = Message;

	/// <summary>
	/// There are no selectable items here, so this always throws.
	/// </summary>
	public List<T> GetSelectItems<T>() => throw new NotSupportedException();

	public async Task<bool> ShowDialog(Window form)
	{
		// A kind without a case keeps an empty title.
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

		// Yes fills the primary button slot and No fills the secondary slot, which is what the
		// final comparison relies on.
		var yesMessage = XmlMessageUtil.GetMessageAsAid(DialogYesNoButtonYes);
		var noMessage = XmlMessageUtil.GetMessageAsAid(DialogYesNoButtonNo);

		var result = ContentDialogResult.Secondary;

		// The cast throws InvalidCastException when the window passed in is not a MicaWindow.
		result = await ContentDialog.ShowAsync(
			(MicaWindow)form,
			_message,
			msgBoxTitle,
			yesMessage,
			noMessage,
			null,
			ContentDialogButton.Secondary,
			null,
			double.NaN,
			320
		);

		// Only Primary (Yes) yields true; No or any other result yields false.
		return result == ContentDialogResult.Primary;
	}
}

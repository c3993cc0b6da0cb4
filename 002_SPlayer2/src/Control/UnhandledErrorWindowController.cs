/*
 * Backs the unhandled-error window. Its copy command puts the error stack trace held in the view
 * model on the clipboard, then shows an information dialog whose text comes from the message
 * resource key. The OK command closes the window.
 */
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using RalneNex.Controller;
using RalneNex.Util;
using RalneNex.View.Trigger.Dialog;
using SPlayer2.ViewModel;
using Clipboard = System.Windows.Clipboard;

namespace SPlayer2.Control
{
    /// <summary>
    /// 予期せぬ発生したエラーののウィンドウコントローラー
    /// </summary>
    class UnhandledErrorWindowController : AbstractController<UnhandledErrorWindowViewModel>
    {
        // MessageResourcesキー
        private const string UNHANDLEDERRORWINDOW_CONTROLLER_COPIED = "UnhandledErrorWindowControllerCopied";

        /// <summary>
        /// OKボタンコマンド
        /// </summary>
        public void OkCommand()
        {
            // ウィンドウを閉じて終了
            RaiseCloseWindowEvent();
        }

        /// <summary>
        /// コピーボタンコマンド
        /// </summary>
        public async Task CopyCommand()
        {
            // With a bound of 1 the body runs once, so a COMException ends in a 10 ms wait and the
            // completion dialog is still shown.
            for (int i = 0; i < 1; i++)
            {
                try
                {
                    // A null stack trace still replaces the clipboard contents, with an empty
                    // string.
                    if (ViewModel.ErrorStackTrace != null)
                    {
                        // クリップボードに、エラーのStackTraceをコピー
                        Clipboard.SetText(ViewModel.ErrorStackTrace);
                    }
                    else
                    {
                        // クリップボードに空文字をセット
                        Clipboard.SetText(string.Empty);
                    }
                }
                catch (COMException)
                {
                    // エラーが発生したときは10ミリ秒待って再度呼び出す
                    await Task.Delay(10);
                }
            }

            // 完了通知
            CustomMessageOkDialog dialog = new CustomMessageOkDialog(DialogUtil.MessageKind.Information,
                XmlMessageUtil.GetMessageAsAid(UNHANDLEDERRORWINDOW_CONTROLLER_COPIED));
            await RaiseShowDaialogEvent(dialog);
        }
    }
}

/*
 * Lets the user pick a CD drive. The drive list is read from ReadAudioCD when the window
 * initializes and again on refresh, and the first drive is preselected. OK is enabled only while a
 * drive is selected. OK sets IsOk before closing; Cancel closes without touching IsOk.
 */
using RalneNex.Controller;
using SPlayer2.View;
using SPlayer2.ViewModel;
using System.Windows;
using SPlayer2.Model.WindowArg;
using SPlayer2.Model;
using SPlayer2.Model.AudioCD;
using SPlayer2.Model.PlayList;
using RalneNex.View.Trigger.Dialog;
using RalneNex.Util;

namespace SPlayer2.Control
{
    /// <summary>
    /// CDウインドウからの操作定義
    /// </summary>
    internal class CdWindowsController : AbstractController<CdWindowsViewModel>
    {
        #region ウインドウイベント
        /// <summary>
        /// 初期化処理
        /// </summary>
        public void InitializedCommand()
        {
            // Cdドライブを取得する
            ViewModel.CdDrives = ReadAudioCD.GetCdromDrives();
        }

        /// <summary>
        /// コンテント描画
        /// </summary>
        public void ContentRenderedCommand()
        {
            // Selection waits until rendering, after InitializedCommand has filled CdDrives. A
            // null or empty list leaves nothing selected.
            if (ViewModel.CdDrives != null && ViewModel.CdDrives.Count > 0)
            {
                // 先頭のCdドライブを選択する
                ViewModel.SelectedCdDrive = ViewModel.CdDrives[0];
            }
        }
        #endregion

        #region ボタンイベント
        /// <summary>
        /// リロードボタン押下時のコマンドハンドラ<br/>
        /// Cdドライブ一覧を更新する
        /// </summary>
        public void RefreshCdDriveListCommand()
        {
            // Cdドライブを取得する
            ViewModel.CdDrives = ReadAudioCD.GetCdromDrives();

            // Unlike the render handler, refresh clears the selection when no drive is found, so a
            // drive that has gone cannot stay selected and OK becomes disabled.
            if (ViewModel.CdDrives != null && ViewModel.CdDrives.Count > 0)
            {
                // 先頭のCdドライブを選択する
                ViewModel.SelectedCdDrive = ViewModel.CdDrives[0];
            }
            else
            {
                ViewModel.SelectedCdDrive = null;
            }
        }

        /// <summary>
        /// OKボタン押下時コマンドハンドラ
        /// </summary>
        public void OkCommand()
        {
            ViewModel.IsOk = true;
            RaiseCloseWindowEvent();
        }

        /// <summary>
        /// OKボタン 実行可能状態取得
        /// </summary>
        public bool OkCommandCanExecute()
        {
            // OK depends only on a drive being selected, which the handlers above set to the first
            // drive whenever one exists.
            if (ViewModel.SelectedCdDrive != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// キャンセルボタン押下時コマンドハンドラ
        /// </summary>
        public void CancelCommand()
        {
            RaiseCloseWindowEvent();
        }

        #endregion
        #region コンボボックス変更イベント
        /// <summary>
        /// コンボボックス変更時コマンドハンドラ
        /// </summary>
        public static void SlectedChangeCommand()
        {
        }
        #endregion

    }
}

/*
 * Builds the list of insertion points for a playlist. SetInitializeData takes the playlist from
 * InsertWindowArgs, and ContentRenderedCommand then lists one entry per play item plus a final
 * "append" entry, each keyed by its insertion index. OK and Cancel record the decision in IsOk
 * before closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RalneNex.Controller;
using RalneNex.Util;
using SPlayer2.Model.PlayList;
using SPlayer2.Model.WindowArg;
using SPlayer2.View;
using SPlayer2.ViewModel;

namespace SPlayer2.Control
{
    /// <summary>
    /// 挿入ウインドウからの操作定義
    /// </summary>
    internal class InsertWindowController : AbstractController<InsertWindowViewModel>
    {
        #region アエンブリキー定義

        /// <summary>
        /// メッセージ：1
        /// </summary>
        private const string MESSAGE1 = "InsertWindowMessage1";

        /// <summary>
        /// リストアイテム：1
        /// </summary>
        private const string LISTITEM1 = "InsertWindowListItem1";

        /// <summary>
        /// リストアイテム：2
        /// </summary>
        private const string LISTITEM2 = "InsertWindowListItem2";
        #endregion

        #region メンバー
        /// <summary>
        /// プレイリスト
        /// </summary>
        private PlayListModel? _playList;
        #endregion

        #region ウインドウイベント
        /// <summary>
        /// ContentRenderイベント
        /// </summary>
        public void ContentRenderedCommand()
        {
            // メッセージ
            ViewModel.Message = XmlMessageUtil.GetMessageAsAid(MESSAGE1);

            // プレイリスト
            var selVal = new List<KeyValuePair<string, int>>();
            // _playList is set only by SetInitializeData, so that call must come before rendering
            // for any entries to appear.
            if (_playList != null && _playList.Items != null)
            {
                for(int i = 0;i < _playList.Items.Count; i++)
                {
                    // Items that are not AbstractPlayItem get no entry, but i still advances, so
                    // each value stays the item's position in Items.
                    var playItem = _playList.Items[i] as AbstractPlayItem;
                    if (playItem != null)
                    {                        
                        var lstItem1 = Array.Empty<string>();
                        if (string.IsNullOrEmpty(playItem.Title) == false)
                        {
                            // Track number and title are passed as two arguments to the LISTITEM1
                            // message; a missing title becomes an empty string.
                            lstItem1 = [$"{playItem.TrackNo}", $"{playItem.Title}"];                            
                        }
                        else
                        {
                            lstItem1 = [$"{playItem.TrackNo}", $""];
                        }
                        selVal.Add(new KeyValuePair<string, int>(XmlMessageUtil.GetMessageAsAid(LISTITEM1, lstItem1), i));
                    }
                }

                // 「最後に追加」時に挿入ウインドウを表示するので必ず存在する
                selVal.Add(new KeyValuePair<string, int>(XmlMessageUtil.GetMessageAsAid(LISTITEM2), _playList.Items.Count));
            }

            // Example: with three items, the values are 0, 1 and 2 for the items and 3 for the
            // append entry, and 3 is preselected because it is the last entry.
            ViewModel.SelectValues = selVal;
            ViewModel.SelectedValue = selVal[selVal.Count - 1].Value;

        }
        #endregion

        #region ボタンイベント
        /// <summary>
        /// OKボタン押下時コマンドハンドラ
        /// </summary>
        public void OkCommand()
        {
            ViewModel.IsOk = true;
            RaiseCloseWindowEvent();
        }

        /// <summary>
        /// キャンセルボタン押下時コマンドハンドラ
        /// </summary>
        public void CancelCommand()
        {
            ViewModel.IsOk = false;
            RaiseCloseWindowEvent();
        }
        #endregion

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <param name="data"></param>
        public override void SetInitializeData(object data)
        {
            // Data of any other type is ignored, leaving _playList null.
            if (data is InsertWindowArgs arg)
            {
                _playList = arg.PlayList;
            }
        }
    }

}

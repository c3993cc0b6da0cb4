/*
 * Shows the tags of one play-list file item in the tag window and lets the user step to the
 * previous or next file item. SetInitializeData stores the item collection and the current item on
 * the view model, and everything else reads them from there. ContentRenderedCommand reads the
 * current item's file with TagLib and copies each field to the view model as a display string.
 * BackCommand and NextCommand move CurrentItem among the file items and then rerun
 * ContentRenderedCommand to refresh the fields.
 */
using System.IO;
using System.Text;
using RalneNex.Controller;
using SPlayer2.Model.PlayList;
using SPlayer2.Model.WindowArg;
using SPlayer2.Util;
using SPlayer2.ViewModel;
using TagLib;


namespace SPlayer2.Control
{
    /// <summary>
    /// TagsWindowコントローラー
    /// </summary>
    class TagsWindowController : AbstractController<TagsWindowViewModel>
    {
        /// <summary>
        /// ウィンドウコンテンツ読み込み完了コマンド
        /// </summary>
        public void ContentRenderedCommand()
        {
            // タグ情報の取得と設定
            PlayFileItem playFileItem = ViewModel.CurrentItem;
            string path;
            // When the item is null, has no path, or its file does not exist, nothing is assigned,
            // so the view keeps whatever values it already had, including those of the item shown
            // before a step.
            if (playFileItem != null && (path = playFileItem.GetPath()) != null
                                     && !string.IsNullOrEmpty(path) && System.IO.File.Exists(path))
            {
                // TagLib.File.Create picks the format from the file and throws if it cannot read
                // it; such a file shows empty fields.
                TagLib.Tag tag;
                try
                {
                    tag = TagLib.File.Create(path).Tag;
                }
                catch (Exception)
                {
                    // A tag with no frames lets the same assignments below run for an unreadable
                    // file.
                    tag = new TagLib.Id3v2.Tag();
                }
                ViewModel.Picture = PictureUtil.GetPicture(tag);
                ViewModel.Album = tag.Album;
                // Multi-valued fields are joined into one string, e.g. album artists ["A", "B"]
                // become "A, B".
                ViewModel.AlubumArtist = ConcatTagValue(tag.AlbumArtists);
                ViewModel.Title = tag.Title;
                ViewModel.Artist = ConcatTagValue(tag.Performers);
                ViewModel.Genre = ConcatTagValue(tag.Genres);
                // A number of 0 becomes null, so an unset track, count, year or disc shows blank,
                // while 7 shows "7".
                ViewModel.TrackNo = uintToString(tag.Track);
                ViewModel.TrackAll = uintToString(tag.TrackCount);
                ViewModel.Year = uintToString(tag.Year);
                ViewModel.DIskNo = uintToString(tag.Disc);
                ViewModel.DiskAll = uintToString(tag.DiscCount);
                ViewModel.Comment = tag.Comment;
            }
        }

        /// <summary>
        /// OKコマンド
        /// </summary>
        public void OkCommand()
        {
            // 子ウィンドウを閉じる
            RaiseCloseWindowEvent();
        }

        /// <summary>
        /// Backコマンド
        /// </summary>
        public void BackCommand()
        {
            StepItem(-1);
        }

        /// <summary>
        /// Nextコマンド
        /// </summary>
        public void NextCommand()
        {
            StepItem(1);
        }

        /// <summary>
        /// 一覧の並び順（管理番号）で前後のファイル項目に移り、そのタグ情報を表示する
        /// </summary>
        /// <param name="step">-1:前 1:次</param>
        private void StepItem(int step)
        {
            // Nothing happens until SetInitializeData has supplied both the item collection and a
            // current item.
            if (ViewModel.PlayItems == null || ViewModel.CurrentItem == null)
            {
                return;
            }

            // エフェクトとファイル以外の項目は飛ばす。両端では何もしない
            List<PlayFileItem> files = ViewModel.PlayItems.OfType<PlayFileItem>().OrderBy(item => item.KanriNo).ToList();
            // Returns -1 when the current item is not among the file items, and the range check
            // below then skips the move.
            int index = files.IndexOf(ViewModel.CurrentItem);
            // With 5 files, index 4 and step 1, the target 5 is not below 5, so stepping past
            // either end does nothing.
            if (index >= 0 && index + step >= 0 && index + step < files.Count)
            {
                ViewModel.CurrentItem = files[index + step];
                // Reloads the tags for the newly selected item.
                ContentRenderedCommand();
            }
        }

        /// <summary>
        /// タグ値を連結
        /// </summary>
        /// <param name="values"></param>
        /// <returns>連結後のタグ値</returns>
        private static string ConcatTagValue(string[] values)
        {
            if (values == null || values.Length == 0)
            {
                // Null or empty input gives null rather than an empty string, matching the blank
                // display for a missing number.
                return null;
            }

            StringBuilder sb = new StringBuilder();
            foreach (string str in values)
            {
                // The separator goes in only once text exists, so [null, "B"] gives "B" but ["A",
                // null, "B"] gives "A, , B".
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }

                if (str != null)
                {
                    sb.Append(str);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// UInt32型を文字列型に変換する
        /// </summary>
        /// <param name="value">UINT32型の値</param>
        /// <returns>文字列に変換した結果</returns>
        private string uintToString(uint value)
        {
            return value == 0 ? null : $"{value}";
        }

        /// <summary>
        /// 画面遷移引数設定
        /// </summary>
        /// <param name="data">データ</param>
        public override void SetInitializeData(object data)
        {
            // 再生アイテムのタグ情報を取得するために、再生アイテム群と再生アイテムを設定する
            if (data is TagsWindowArgs args)
            {
                // Any other argument type leaves both values unset, and the commands above then do
                // nothing.
                ViewModel.PlayItems = args.PlayItems;
                ViewModel.CurrentItem = args.CurrentItem;
            }
        }
    }
}

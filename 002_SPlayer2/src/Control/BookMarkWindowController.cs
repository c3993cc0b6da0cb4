/*
 * Drives the bookmark (favorites) window. It loads the favorites list from the settings singleton,
 * lets the user add entries by dropping files, reorder entries and delete them, and closes with
 * IsOk telling the caller whether a selection was confirmed. Selection is tracked through each
 * FavoriteModel's IsSelected flag, which SelectionChangeCommand keeps in step with the grid and
 * which RemoveCommandCanExecute reads directly. Dropped music files are read inside a
 * progress-window callback, and the results come back through captured locals before they become
 * Local favorites. The list handlers check Favorites for null first, so they do nothing until
 * ContentRenderedCommand has bound the list.
 */
using RalneNex.Controller;
using RalneNex.Util;
using RalneNex.View.Trigger.Dialog;
using SPlayer2.Model;
using SPlayer2.Model.AppException;
using static SPlayer2.Model.Define;
using SPlayer2.Model.PlayList;
using SPlayer2.Setting;
using SPlayer2.Util;
using SPlayer2.View;
using SPlayer2.ViewModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace SPlayer2.Control
{
    /// <summary>
    /// ブックマークウインドウからの操作定義
    /// </summary>
    internal class BookMarkWindowController : AbstractController<BookMarkWindowViewModel>
    {
        // ---------------------------------------------------------------------
        // Constantメンバ
        // ---------------------------------------------------------------------
        /// <summary>
        /// お気に入りからの削除確認
        /// </summary>
        private const string QUESTION_REMOVE_FAVORITE = "BookMarkWindowControlRemoveFavorite";

        /// <summary>
        /// 楽曲ファイル情報読み取り中 
        /// </summary>
        private const string GET_MUSIC_FILE_INFO = "BookMarkWindowControlGetMusicInfo";
        #region メニュー

        //--------------------------------------------------------------
        //
        // Closeメニュー
        //
        //--------------------------------------------------------------

        /// <summary>
        /// Close句のコマンド実装
        /// </summary>
        public void CloseCommand()
        {
            // Cancel path: IsOk is cleared before the close event so the view model records that
            // no favorite was chosen.
            ViewModel.IsOk = false;
            RaiseCloseWindowEvent();
        }

        /// <summary>
        /// Select句のコマンド実装
        /// </summary>
        public void SelectedCommand()
        {
            // Confirm path: IsOk is set before the close event is raised, so the current selection
            // in Favorites is taken as the result.
            ViewModel.IsOk = true;
            RaiseCloseWindowEvent();
        }

        /// <summary>
        /// Select句CanExecute句の実装
        /// </summary>
        /// <returns>true:実行できる状態</returns>
        public bool SelectedCommandCanExecute()
        {
            // Confirm is allowed for exactly one Internet favorite (Internet_Other or
            // Internet_MP3), or for one or more favorites that are all Local; any other mix is
            // refused. Example: with one Local and one Internet_MP3 selected, the single-item
            // branch is skipped, then the loop reaches the Internet item and returns false.
            if (ViewModel.Favorites != null)
            {
                var selFavorites = FavoriteUtil.GetSelectedItems(ViewModel.Favorites);
                if (selFavorites.Count == 1 && selFavorites[0] != null)
                {
                    // A lone Internet entry is accepted on its own. Internet entries never pass
                    // when more than one item is selected, because the loop below requires every
                    // item to be Local.
                    if (selFavorites[0].FavoriteType == ModelType.Internet_Other || selFavorites[0].FavoriteType == ModelType.Internet_MP3)
                    {
                        
                        return true;
                    }
                }

                // An empty selection skips this block and ends in the false at the bottom.
                if (selFavorites.Count >= 1)
                {
                    foreach (var fav in selFavorites)
                    {
                        if (fav.FavoriteType != ModelType.Local)
                        {
                            return false;
                        }
                    }

                    return true;
                }
            }
            return false;
        }
        #endregion

        #region エレメント

        //--------------------------------------------------------------
        //
        // Windowイベント
        //
        //--------------------------------------------------------------

        /// <summary>
        /// Window:ContentRenderedイベント実装
        /// </summary>
        public void ContentRenderedCommand()
        {
            // Favorites come from the shared settings singleton rather than being loaded
            // separately for this window.
            var settingModel = SettingUtil<SettingModel>.GetInstance();

            if (settingModel.Setting.FavoriteList != null)
            {
                // Every entry is deselected first because IsSelected lives on the shared setting
                // objects and would otherwise carry a selection from an earlier opening into the
                // CanExecute checks.
                foreach (var fav in settingModel.Setting.FavoriteList)
                {
                    fav.IsSelected = false;
                }
            }

            // Assigning Favorites enables the list handlers, which do nothing while it is null; a
            // null FavoriteList leaves it null.
            ViewModel.Favorites = settingModel.Setting.FavoriteList;
        }

        /// <summary>
        /// WindowData:DragOverイベント実装
        /// </summary>
        public static void DragOverCommand(object o)
        {
            // Only file drops are judged: Copy is shown if FileEntryUtil finds a supported file
            // among the dropped paths, None otherwise.
            var arg = (DragEventArgs)o;
            if (arg.Data.GetDataPresent(DataFormats.FileDrop))
            {
                var dropFilepathArray = (string[])arg.Data.GetData(DataFormats.FileDrop);

                // サポートファイル形式か？
                if (FileEntryUtil.HasSupportedFiles(dropFilepathArray))
                {
                    arg.Effects = DragDropEffects.Copy;
                }
                else
                {
                    arg.Effects = DragDropEffects.None;
                }

                // Handled is set only for file drops, so any other drag data is left to other
                // handlers.
                arg.Handled = true;
            }
        }

        /// <summary>
        /// WindowData:Dropイベント実装
        /// </summary>
        public async Task DropCommand(object o)
        {            
            var arg = (DragEventArgs)o;
            // Captured once so every favorite added by this drop shares the same EntryDate.
            var now = DateTime.Now;

            if (ViewModel.Favorites != null)
            {
                if (arg.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    var dropFilepathArray = (string[])arg.Data.GetData(DataFormats.FileDrop);

                    // Classification below works on the paths this returns, not on the raw drop
                    // list.
                    var filepaths = FileEntryUtil.GetFilesForPaths(dropFilepathArray);

                    // 音楽データとプレイリストファイルにそれぞれ分離しておく
                    var musicFiles = new List<string>();

                    foreach (var path in filepaths)
                    {

                        // Extensions are compared lowercased and music is tested first, so an
                        // extension listed in both SUPPORTS_EXTs and PLAYLIST_EXTS is treated as
                        // music; a file matching neither list is ignored. Playlist files become
                        // Local favorites at once, titled with their full path.
                        if (SUPPORTS_EXTs.Contains(Path.GetExtension(path).ToLower())) // サポートしている拡張子か？
                        {
                            // 音楽ファイル
                            musicFiles.Add(path);
                        }
                        else if (PLAYLIST_EXTS.Contains(Path.GetExtension(path).ToLower())) // サポートしている拡張子か？
                        {
                            // プレイリストファイル
                            var favorite = new FavoriteModel() { Title = path, LocationPath = path, FavoriteType = ModelType.Local ,IsSelected = false ,EntryDate = now };
                            // Duplicates are found by exact, case-sensitive LocationPath equality,
                            // so a path already present, or repeated within the same drop, is
                            // added only once; C:\a.m3u and c:\a.m3u would both be added.
                            if (ViewModel.Favorites.Any(f => f.LocationPath == favorite.LocationPath) == false)
                            {
                                // お気に入りに登録されていなければ登録
                                ViewModel.Favorites.Add(favorite);
                            }
                        }
                    }

                    // Music files need their information read, so they are handled as one batch
                    // behind a progress window rather than added directly.
                    if (musicFiles.Count > 0)
                    {
                        // 音楽ファイル
                        LightException? ex = null;
                        List<AbstractItem>? playItems = null;
                        // The callback returns nothing, so the read items and any LightException
                        // are passed back through the captured locals playItems and ex; other
                        // exception types are not caught here.
                        var state = new ProcessRateWindowViewModel.SetState(async (SetIsIndeterminate, SetCurrentValue, SetMessageValue, Close, GetCancel, IsEnabledCancelButton) =>
                        {
                            try
                            {
                                // 処理中ウインドウ状態を初期化
                                SetIsIndeterminate(true);                               
                                SetMessageValue(XmlMessageUtil.GetMessageAsAid(GET_MUSIC_FILE_INFO));

                                // This await is the only step that can end in the catch.
                                // Indeterminate mode and the message are set first so the window
                                // shows activity while the files are read.
                                playItems = await FileEntryUtil.ReadLocalFile(musicFiles.ToArray());
                            }
                            catch (LightException e)
                            {
                                ex = e;
                            }

                            // Close runs on both success and LightException, so the progress
                            // window does not stay open after a read error.
                            Close();
                        });
                        // ex and playItems are checked straight after this call, so they hold
                        // results only if the callback has finished by then.
                        RaiseShowWindowEvent(typeof(ProcessRateWindow), state, true, true);

                        // On success each read item can become a Local favorite. If playItems is
                        // null with no exception, nothing is added and no dialog is shown.
                        if (ex == null && playItems != null)
                        {
                            foreach (var playItem in playItems)
                            {
                                // Only PlayFileItem results are taken, since their GetPath value
                                // becomes LocationPath; other AbstractItem kinds are skipped.
                                if (playItem is PlayFileItem item)
                                {
                                    var favorite = new FavoriteModel() { Title = playItem.Title, LocationPath = item.GetPath(), FavoriteType = ModelType.Local, IsSelected = false, EntryDate = now };
                                    // Same LocationPath check as for playlist files, so a music
                                    // file that is already bookmarked keeps its existing entry and
                                    // EntryDate.
                                    if (ViewModel.Favorites.Any(f => f.LocationPath == favorite.LocationPath) == false)
                                    {
                                        // お気に入りに登録されていなければ登録
                                        ViewModel.Favorites.Add(favorite);
                                    }
                                }
                            }


                        }
                        else if (ex != null)
                        {
                            // エラーダイアログ表示
                            var dialog = new CustomMessageOkDialog(DialogUtil.MessageKind.Error, ex.Message);
                            // The LightException message is shown as it is in an error dialog, and
                            // no music from this batch is added; playlist favorites from the same
                            // drop stay added.
                            await RaiseShowDaialogEvent(dialog);
                        }
                    }
                }
            }
        }
        #endregion

        #region ポジション
        //--------------------------------------------------------------
        //
        // ポジション
        //
        //--------------------------------------------------------------
        /// <summary>
        /// ポジション「上へ移動」イベント実装
        /// </summary>
        public void PositionMoveUpCommand()
        {
            if (ViewModel.Favorites != null)
            {
                // Moves the selected favorite up one place. Move keeps the same object, so its
                // IsSelected flag goes with it.
                var selItem = FavoriteUtil.GetSelectedItem(ViewModel.Favorites);
                if (selItem != null)
                {
                    var idx = ViewModel.Favorites.IndexOf(selItem);
                    // Index 0 is already at the top, so no move happens there; a -1 from IndexOf
                    // is excluded too.
                    if (idx > 0)
                    {
                        ViewModel.Favorites.Move(idx, idx - 1);
                    }
                }
            }
        }

        /// <summary>
        /// ポジション「上へ移動」CanExecuteイベント実装
        /// </summary>
        public bool PositionMoveUpCommandCanExecute()
        {
            // Move up is enabled only when exactly one favorite is selected and it is not first.
            // Example: with three favorites and the second selected, idx is 1 and the command is
            // enabled; with the first selected, idx is 0 and it is disabled.
            if (ViewModel.Favorites != null && FavoriteUtil.GetSelectedItems(ViewModel.Favorites).Count == 1)
            {
                var selItem = FavoriteUtil.GetSelectedItem(ViewModel.Favorites);
                if (selItem != null)
                {
                    var idx = ViewModel.Favorites.IndexOf(selItem);
                    return (idx > 0);                    
                }
            }            
            return false;
        }

        /// <summary>
        /// ポジション「下へ移動」イベント実装
        /// </summary>
        public void PositionMoveDownCommand()
        {
            if (ViewModel.Favorites != null)
            {
                var selItem = FavoriteUtil.GetSelectedItem(ViewModel.Favorites);
                if (selItem != null)
                {
                    var idx = ViewModel.Favorites.IndexOf(selItem);
                    // Example: with three favorites, Count - 1 is 2, so an item at index 2 stays
                    // put and an item at index 1 moves to 2.
                    if (idx < ViewModel.Favorites.Count - 1)
                    {
                        ViewModel.Favorites.Move(idx, idx + 1);
                    }
                }
            }
        }

        /// <summary>
        /// ポジション「下へ移動」CanExecuteイベント実装
        /// </summary>
        public bool PositionMoveDownCommandCanExecute()
        {
            // Mirrors the move-up check: exactly one selected item, and it must not be last.
            if (ViewModel.Favorites != null && FavoriteUtil.GetSelectedItems(ViewModel.Favorites).Count == 1)
            {
                var selItem = FavoriteUtil.GetSelectedItem(ViewModel.Favorites);
                if (selItem != null)
                {
                    var idx = ViewModel.Favorites.IndexOf(selItem);
                    return (idx < ViewModel.Favorites.Count - 1);
                }
            }
            return false;
        }
        #endregion

        #region 編集

        /// <summary>
        /// 削除ボタン実装
        /// </summary>
        public async Task RemoveCommand()
        {
            if (ViewModel.Favorites != null)
            {
                // The question text comes from the message key QUESTION_REMOVE_FAVORITE. The
                // dialog is built up front but shown only when something is selected.
                var dlg = new CustomMessageYesNoDialog(DialogUtil.MessageKind.Question, XmlMessageUtil.GetMessageAsAid(QUESTION_REMOVE_FAVORITE));
                var items = FavoriteUtil.GetSelectedItems(ViewModel.Favorites);

                bool result = false;
                // With no selection, result stays false, so nothing is asked and nothing is
                // removed.
                if (items.Count > 0)
                {
                    result = await RaiseShowDaialogEvent(dlg);
                }

                if (result)
                {
                    foreach (var fav in items)
                    {
                        // Items are removed by reference, one at a time, only after the user
                        // answered yes.
                        ViewModel.Favorites.Remove(fav);
                    }
                }
            }
        }

        /// <summary>
        /// 削除ボタンの使用状態
        /// </summary>
        public bool RemoveCommandCanExecute()
        {
            if (ViewModel.Favorites != null)
            {
                // Reads IsSelected directly, so the button follows the flags set by
                // SelectionChangeCommand.
                return ViewModel.Favorites.Any((f) => f.IsSelected);
            }
            return false;
        }
        #endregion
        
        /// <summary>
        /// DataGridの選択変化が行われた場合の処理
        /// </summary>
        /// <param name="o"></param>
        public static void SelectionChangeCommand(object o)
        {
            // Static because it touches only the event arguments. It copies the grid's selection
            // change onto each FavoriteModel's IsSelected.
            var arg = o as SelectionChangedEventArgs;
            if (arg != null)
            {
                if(arg.AddedItems.Count > 0)
                {
                    foreach (var add in arg.AddedItems)
                    {
                        // 選択 
                        var model = add as FavoriteModel;
                        // Entries that are not FavoriteModel are ignored.
                        if(model != null)
                        {
                            model.IsSelected = true;
                        }
                    }
                }

                if (arg.RemovedItems.Count > 0)
                {
                    foreach (var rem in arg.RemovedItems)
                    {
                        // 選択解除
                        var model = rem as FavoriteModel;
                        if (model != null)
                        {
                            // Deselection is applied after selection, so an item listed in both
                            // AddedItems and RemovedItems ends up not selected.
                            model.IsSelected = false;
                        }
                    }
                }
            }
        }
        
    }

}

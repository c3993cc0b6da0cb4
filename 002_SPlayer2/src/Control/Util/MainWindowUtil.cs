/*
 * Adds local files, playlist files, received items and stream URLs to the main window's playlist,
 * and reloads entries picked from history or favorites. Each add path clears the list when needed,
 * reads entries through a PlayListRW, and places them either at index 0 of an empty list or at a
 * position chosen in an InsertWindow. Reading runs inside the SetState callback given to a
 * ProcessRateWindow, and the callback hands errors back through a captured LightException.
 * LoadHistory and LoadFavorite check the stored location, show a message for missing files, and
 * pass the rest to the matching AddFilePlayList overload.
 */
using RalneNex.Util;
using RalneNex.View.Trigger.Dialog;
using SPlayer2.Control.Logic;
using SPlayer2.Model;
using SPlayer2.Model.AppException;
using SPlayer2.Model.Communication;
using SPlayer2.Model.Player;
using SPlayer2.Model.History;
using SPlayer2.Model.PlayList;
using SPlayer2.Model.WindowArg;
using SPlayer2.Setting;
using SPlayer2.Util;
using SPlayer2.View;
using SPlayer2.ViewModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Windows.Controls;
using static SPlayer2.Model.Define;

namespace SPlayer2.Control.Util
{
    /// <summary>
    /// Stateless set of static helpers that take the view model, controller and player as arguments
    /// on every call rather than holding them.
    /// </summary>
    internal class MainWindowUtil
    {
        /// <summary>
        /// Value of the string param that makes the first AddFilePlayList overload clear the
        /// playlist before adding.
        /// </summary>
        private const string CLEAR_OPTION = "Clear";
        /// <summary>
        /// Message key handed to XmlMessageUtil together with the list of missing favorite paths.
        /// </summary>
        private const string FILES_NOT_FOUND = "MainWindowUtilNotFoundPlayFiles";
        /// <summary>
        /// Limit on missing favorite files: once reached, LoadFavorite stops scanning and adds
        /// nothing.
        /// </summary>
        private const int MAX_NOT_FOUND_FILES = 10;
        /// <summary>
        /// Used both as the insert position for an empty playlist and as the index of the item to
        /// auto-select.
        /// </summary>
        private const int INDEX_ZERO = 0;

        /// <summary>
        /// プレイリストのオープンかどうかのチェック
        /// </summary>
        /// <param name="files"></param>
        /// <returns></returns>
        public static bool IsPlaylistFiles(List<string>? files)
        {
            // Returns true as soon as any path's extension, including its leading dot and
            // lower-cased so ".ABC" matches ".abc", is in PLAYLIST_EXTS; a null list, an empty
            // list or a list of only null entries gives false.
            string[] playlistExt = PLAYLIST_EXTS;
            if (files != null)
            {
                foreach (string file in files)
                {
                    if (file != null)
                    {
                        string ext = Path.GetExtension(file).ToLower();
                        if (playlistExt.Contains(ext))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Same check as the string overload, applied to each item's FilePath; items with a null
        /// FilePath are skipped.
        /// </summary>
        public static bool IsPlaylistFiles(List<CommunicationItem>? items)
        {
            string[] playlistExt = PLAYLIST_EXTS;
            if (items != null)
            {
                foreach (CommunicationItem item in items)
                {
                    if (item.FilePath != null)
                    {
                        string ext = Path.GetExtension(item.FilePath).ToLower();
                        if (playlistExt.Contains(ext))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// プレイリストにファイル追加
        /// </summary>
        /// <param name="items">アイテム一覧</param>
        /// <param name="viewModel">ビューモデル</param>
        /// <param name="controller">コントローラー</param>
        /// <param name="param">パラムタ</param>
        public static async Task AddFilePlayList(List<string> items, MainWindowViewModel viewModel,
            MainWindowController controller, object? param, MusicPlayer? player)
        {
            // The reader both parses files and inserts the results, so the same instance must do
            // the reading and the AddPlayListItems call below.
            PlayListRW reader = new(viewModel, controller);
            PlayListModel? playList = controller.PlayList;
            // Filled by the progress callback and inserted into the playlist only after the
            // progress window call returns.
            List<AbstractItem> addItems = [];

            if (reader != null)
            {
                ProcessRateWindowViewModel.SetClose? closeDele = null;
                LightException? appException = null;

                // All reading happens in this callback, which the ProcessRateWindow invokes with
                // its own setters; the indeterminate bar is used because the total is not
                // measured.
                ProcessRateWindowViewModel.SetState setState = async (SetIsIndeterminate,
                        CurrentValue, MessageValue, Close, GetCancel, IsEnabledCancelButton) =>
                {
                    SetIsIndeterminate.Invoke(true);

                    // Because && binds tighter than ||, this reads as (param is "Clear") or CD
                    // mode or streaming mode; any of the three stops playback and empties the list
                    // before files are added.
                    if (param is string option && CLEAR_OPTION.Equals(option) ||
                        viewModel.PlayMode == MainWindowViewModel.PlayListMode.CD_Audio ||
                        viewModel.PlayMode == MainWindowViewModel.PlayListMode.MP3_STTREAMING)
                    {
                        player?.Stop();
                        PlayListUtil.PlayListClear(controller, viewModel, true);
                    }

                    try
                    {
                        // Numbering continues from the last entry: if the last item has TrackNo 5,
                        // the first file gets 6 and the next 7. An empty list, or a last item
                        // without a TrackNo, starts at 1.
                        uint trackNo = 1;
                        if (playList != null)
                        {
                            if (playList.Items != null && playList.Items.Count > 0)
                            {
                                int lastIndex = playList.Items.Count - 1;
                                AbstractItem lastItem = playList.Items[lastIndex];
                                if (lastItem.TrackNo != null)
                                {
                                    trackNo = lastItem.TrackNo.Value + 1;
                                }
                            }
                        }

                        foreach (string item in items)
                        {
                            MessageValue(Path.GetFileName(item));
                            closeDele = Close;

                            // Each file is read on a worker thread and awaited before the next, so
                            // AddRange calls never overlap and files keep their list order.
                            await Task.Run(async () =>
                            {
                                addItems.AddRange(await reader.FileReader(item, trackNo));
                                // The counter rises once per file, however many entries FileReader
                                // returns for that file.
                                trackNo++;
                            });

                            // Cancellation is checked only after a file finishes, so the file in
                            // progress completes; entries read before cancelling stay in addItems
                            // and are still inserted below.
                            if (GetCancel().IsCancellationRequested)
                            {
                                break;
                            }
                        }
                    }
                    catch (LightException e)
                    {
                        appException = e;
                    }

                    Close();
                };

                // The results checked next are whatever the callback stored in appException and
                // addItems.
                controller.RaiseShowWindowEvent(typeof(ProcessRateWindow), setState);

                if (appException == null && playList != null && playList.Items != null)
                {
                    if (playList.Items.Count > 0)
                    {
                        // プレイリストのアイテムが存在する時
                        InsertWindowArgs arg = new()
                        {
                            PlayList = playList
                        };
                        // The insert dialog receives the playlist, and its SelectedValue becomes
                        // the insert index; if the user does not confirm, the read entries are
                        // dropped.
                        InsertWindowViewModel? vm = (InsertWindowViewModel?)controller.RaiseShowWindowEvent(typeof(InsertWindow), arg);
                        if (vm.IsOk)
                        {
                            reader.AddPlayListItems(addItems, vm.SelectedValue);
                        }
                    }
                    else
                    {
                        // An empty playlist needs no position, so entries go straight in at index
                        // 0.
                        reader.AddPlayListItems(addItems, INDEX_ZERO);
                    }

                    // 未設定の時は先頭の設定
                    if (playList != null && playList.Items != null && playList.Items.Count > 0)
                    {
                        if (viewModel.SelectedItem == null)
                        {
                            viewModel.SelectedItem = playList.Items[INDEX_ZERO];
                        }
                    }
                }

                if (appException != null)
                {
                    CustomMessageOkDialog dialog = new(DialogUtil.MessageKind.Error, appException.Message);
                    await controller.RaiseShowDaialogEvent(dialog);
                }
            }
        }

        /// <summary>
        /// Unlike the overload with a param, files are added in the natural order given by
        /// NaturalSortUtil, the clearing decision is made before the progress window opens, and no
        /// item is auto-selected afterwards.
        /// </summary>
        public static async Task AddFilePlayList(List<string> items, MainWindowViewModel viewModel,
            MainWindowController controller, MusicPlayer? player)
        {
            SettingUtil<SettingModel> sUtil = SettingUtil<SettingModel>.GetInstance();

            PlayListRW reader = new(viewModel, controller);
            PlayListModel? playList = controller.PlayList;
            List<AbstractItem> addItems = [];

            if (viewModel.PlayMode == MainWindowViewModel.PlayListMode.CD_Audio ||
                viewModel.PlayMode == MainWindowViewModel.PlayListMode.MP3_STTREAMING)
            {
                player?.Stop();
                PlayListUtil.PlayListClear(controller, viewModel, true);
            }
            else if (IsPlaylistFiles(items) && sUtil.Setting.IsLoadPlaylist)
            {
                player?.Stop();
                PlayListUtil.PlayListClear(controller, viewModel, true);
            }

            ProcessRateWindowViewModel.SetClose? closeDele = null;
            LightException? appException = null;

            ProcessRateWindowViewModel.SetState setState = async (SetIsIndeterminate,
                    CurrentValue, MessageValue, Close, GetCancel, IsEnabledCancelButton) =>
            {
                SetIsIndeterminate.Invoke(true);
                try
                {
                    uint trackNo = 1;
                    if (playList != null)
                    {
                        if (playList.Items != null && playList.Items.Count > 0)
                        {
                            int lastIndex = playList.Items.Count - 1;
                            AbstractItem lastItem = playList.Items[lastIndex];
                            if (lastItem.TrackNo != null)
                            {
                                trackNo = lastItem.TrackNo.Value + 1;
                            }
                        }
                    }
                    // Sorting keys on the full path, so files in different folders are ordered by
                    // folder first.
                    IEnumerable<string> sortedItems = NaturalSortUtil.OrderByAlphaNumeric(items, m => m);

                    foreach (string item in sortedItems)
                    {
                        MessageValue(Path.GetFileName(item));
                        closeDele = Close;

                        await Task.Run(async () =>
                        {
                            addItems.AddRange(await reader.FileReader(item, trackNo));
                            trackNo++;
                        });

                        if (GetCancel().IsCancellationRequested)
                        {
                            break;
                        }
                    }
                }
                catch (LightException e)
                {
                    appException = e;
                }

                Close();
            };

            controller.RaiseShowWindowEvent(typeof(ProcessRateWindow), setState);

            if (appException == null && playList != null && playList.Items != null)
            {
                if (playList.Items.Count > 0)
                {
                    // プレイリストのアイテムが存在する時
                    InsertWindowArgs arg = new()
                    {
                        PlayList = playList
                    };
                    InsertWindowViewModel? vm = (InsertWindowViewModel?)controller.RaiseShowWindowEvent(typeof(InsertWindow), arg);
                    if (vm.IsOk)
                    {
                        reader.AddPlayListItems(addItems, vm.SelectedValue);
                    }
                }
                else
                {
                    reader.AddPlayListItems(addItems, INDEX_ZERO);
                }
            }

            if (appException != null)
            {
                CustomMessageOkDialog dialog = new(DialogUtil.MessageKind.Error, appException.Message);
                await controller.RaiseShowDaialogEvent(dialog);
            }

        }

        /// <summary>
        /// プレイリストにファイル追加
        /// </summary>
        /// <param name="items">アイテム一覧</param>
        /// <param name="viewModel">ビューモデル</param>
        /// <param name="controller">コントローラー</param>
        public static async Task AddFilePlayList(List<CommunicationItem> items, MainWindowViewModel viewModel,
            MainWindowController controller, MusicPlayer? player)
        {
            SettingUtil<SettingModel> sUtil = SettingUtil<SettingModel>.GetInstance();

            PlayListRW reader = new(viewModel, controller);
            PlayListModel? playList = controller.PlayList;

            // 既存のアイテムクリア
            viewModel.Dispatcher.Invoke(() =>
            {
                if (viewModel.PlayMode == MainWindowViewModel.PlayListMode.CD_Audio ||
                    viewModel.PlayMode == MainWindowViewModel.PlayListMode.MP3_STTREAMING)
                {
                    player?.Stop();
                    PlayListUtil.PlayListClear(controller, viewModel, true);
                }
                else if (IsPlaylistFiles(items) && sUtil.Setting.IsLoadPlaylist)
                {
                    player?.Stop();
                    PlayListUtil.PlayListClear(controller, viewModel, true);
                }
            });

            try
            {
                if (playList != null)
                {
                    // When RaiseCheckOpenedWindowEvent reports true, nothing is read or added and
                    // the items are ignored.
                    if (playList.Items != null && controller.RaiseCheckOpenedWindowEvent() == false)
                    {
                        // The dialog, progress window and selection work is queued on the
                        // dispatcher because it creates windows and changes bound properties.
                        await viewModel.Dispatcher.BeginInvoke(async () =>
                        {
                            if (playList.Items.Count > 0)
                            {
                                // プレイリストのアイテムが存在する時
                                InsertWindowArgs arg = new()
                                {
                                    PlayList = playList
                                };
                                InsertWindowViewModel? vm = (InsertWindowViewModel?)controller.RaiseShowWindowEvent(typeof(InsertWindow), arg);
                                if (vm.IsOk)
                                {

                                    // Reading starts only after the user confirms the insert
                                    // position, and vm.SelectedValue is passed as the index at
                                    // which FileReaders inserts.
                                    ProcessRateWindowViewModel.SetState setState = async (SetIsIndeterminate,
                                        CurrentValue, MessageValue, Close, GetCancel, IsEnabledCancelButton) =>
                                    {
                                        SetIsIndeterminate.Invoke(true);

                                        // Shows the preparation message from the message file,
                                        // then waits 50 ms before starting the read.
                                        MessageValue(XmlMessageUtil.GetMessageAsAid(MainWindowController.MAINWINDOW_CONTROLLER_PREPARATION));
                                        await Task.Delay(50);

                                        await reader.FileReaders(items, playList, vm.SelectedValue);

                                        Close();
                                    };

                                    controller.RaiseShowWindowEvent(typeof(ProcessRateWindow), setState);
                                }
                            }
                            else
                            {
                                // With an empty playlist no position is asked for and items are
                                // inserted at index 0.
                                ProcessRateWindowViewModel.SetState setState = async (SetIsIndeterminate,
                                        CurrentValue, MessageValue, Close, GetCancel, IsEnabledCancelButton) =>
                                {
                                    SetIsIndeterminate.Invoke(true);

                                    MessageValue(XmlMessageUtil.GetMessageAsAid(MainWindowController.MAINWINDOW_CONTROLLER_PREPARATION));
                                    await Task.Delay(50);

                                    await reader.FileReaders(items, playList, INDEX_ZERO);
                                    Close();
                                };

                                controller.RaiseShowWindowEvent(typeof(ProcessRateWindow), setState);
                            }

                            // 以下でコマンドの更新とセルの再描画が行われる
                            viewModel.CommandExecuteCheck();

                            // 未設定の時は先頭の設定
                            if (playList != null && playList.Items != null && playList.Items.Count > 0)
                            {
                                if (viewModel.SelectedItem == null)
                                {
                                    viewModel.SelectedItem = playList.Items[INDEX_ZERO];
                                }
                            }
                        });
                    }
                }
            }
            catch (LightException e)
            {
                await viewModel.Dispatcher.BeginInvoke(async () =>
                {
                    CustomMessageOkDialog dialog = new(DialogUtil.MessageKind.Error, e.Message);
                    await controller.RaiseShowDaialogEvent(dialog);
                });
            }
        }

        /// <summary>
        /// プレイリストにURL追加
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="viewModel">ビューモデル</param>
        /// <param name="controller">コントローラー</param>
        public static async Task AddFilePlayList(string url, string name, string codec, string faviconUrl,
            MainWindowViewModel viewModel, MainWindowController controller, MusicPlayer? player)
        {
            PlayListRW reader = new(viewModel, controller);
            PlayListModel? playList = controller.PlayList;

            ProcessRateWindowViewModel.SetClose? closeDele = null;
            LightException? appException = null;

            ProcessRateWindowViewModel.SetState setState = async (SetIsIndeterminate,
                    CurrentValue, MessageValue, Close, GetCancel, IsEnabledCancelButton) =>
            {
                SetIsIndeterminate.Invoke(true);

                MessageValue(XmlMessageUtil.GetMessageAsAid(MainWindowController.MAINWINDOW_CONTROLLER_PREPARATION));

                // Stopping and clearing happen inside the progress callback, after the preparation
                // message is shown.
                player?.Stop();
                PlayListUtil.PlayListClear(controller, viewModel, true);

                try
                {
                    closeDele = Close;

                    // Checks the view model's play state and stops again if the player has not
                    // reached Stopped.
                    if (viewModel.PlayState != AudioPlayer.PlayState.Stopped)
                    {
                        player?.Stop();
                    }

                    await reader.MP3StreamingReader(url, playList, name, codec, faviconUrl);

                    // 未設定の時は先頭の設定
                    if (playList != null && playList.Items != null && playList.Items.Count > 0)
                    {
                        if (viewModel.SelectedItem == null)
                        {
                            viewModel.SelectedItem = playList.Items[INDEX_ZERO];
                        }
                    }

                    // Repeat, shuffle and search mode are turned off after a stream is loaded.
                    if (viewModel.IsRepeatTrack)
                    {
                        viewModel.IsRepeatTrack = false;
                    }

                    if (viewModel.IsShuffleTrack)
                    {
                        viewModel.IsShuffleTrack = false;
                    }
                    if (viewModel.IsSearchMode)
                    {
                        viewModel.IsSearchMode = false;
                    }
                }
                catch (LightException e)
                {
                    appException = e;
                }

                Close();
            };

            // Any LightException stored by the callback is reported below in an error dialog.
            controller.RaiseShowWindowEvent(typeof(ProcessRateWindow), setState);

            if (appException != null)
            {
                CustomMessageOkDialog dialog = new(DialogUtil.MessageKind.Error, appException.Message);
                await controller.RaiseShowDaialogEvent(dialog);
            }
        }

        /// <summary>
        /// ヒストリーのロード
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        /// <param name="controller">コントローラー</param>
        /// <param name="player">プレイヤー</param>
        /// <param name="param">パラムタ</param>
        /// <param name="model">ヒストリーモデル</param>
        public static async Task LoadHistory(MainWindowViewModel viewModel, MainWindowController controller, MusicPlayer? player, object? param, HistoryModel model)
        {
            if (model.HistoryType == ModelType.Local)
            {
                // A local entry with an empty path does nothing; an existing file is added as a
                // one-element list, so the Clear option and mode rules of that overload apply.
                if (!string.IsNullOrEmpty(model.LocationPath))
                {
                    if (File.Exists(model.LocationPath))
                    {
                        await MainWindowUtil.AddFilePlayList([model.LocationPath], viewModel, controller, param, player);
                    }
                    else
                    {
                        // ファイルが見つからない時はメッセージを表示
                        CustomMessageOkDialog dialog = new(DialogUtil.MessageKind.Error, XmlMessageUtil.GetMessageAsAid(MainWindowController.MAINWINDOW_CONTROLLER_PLAYFILENOTFOUND));
                        await controller.RaiseShowDaialogEvent(dialog);
                    }
                }
            }
            else if (model.HistoryType == ModelType.Internet_MP3 ||
                model.HistoryType == ModelType.Internet_Other)
            {
                // Both a location and a title are required; if either is empty the entry is
                // ignored without a message.
                if (!string.IsNullOrEmpty(model.LocationPath) && !string.IsNullOrEmpty(model.Title))
                {
                    await MainWindowUtil.AddFilePlayList(model.LocationPath, model.Title, model.Codec, model.FaviconUrl,
                        viewModel, controller, player);
                }
            }
        }

        /// <summary>
        /// お気に入りのロード
        /// </summary>
        /// <param name="viewModel">ビューモデル</param>
        /// <param name="controller">コントローラー</param>
        /// <param name="player">プレイヤー</param>
        /// <param name="param">パラムタ</param>
        /// <param name="models">モデルコレクション</param>
        public static async Task LoadFavorite(MainWindowViewModel viewModel, MainWindowController controller, MusicPlayer? player, object? param, Collection<FavoriteModel> models)
        {
            // Counts missing files, which both limits the message list and decides whether
            // anything is added.
            int notFoundCount = 0;
            FavoriteModel? model = FavoriteUtil.GetSelectedItem(models);
            if (model != null && model.FavoriteType == ModelType.Local)
            {
                List<string> files = [];
                StringBuilder sb = new();

                foreach (FavoriteModel favoriteModel in FavoriteUtil.GetSelectedItems(models))
                {
                    if (!string.IsNullOrEmpty(favoriteModel.LocationPath))
                    {
                        if (File.Exists(favoriteModel.LocationPath))
                        {
                            files.Add(favoriteModel.LocationPath);
                        }
                        else
                        {
                            // Each missing path goes on its own line of the message text.
                            sb.AppendLine(favoriteModel.LocationPath);
                            notFoundCount++;
                            // Example: with 3 missing files the message lists 3 paths and the
                            // existing files are still added; at the tenth missing file scanning
                            // stops, the message lists those 10, and nothing is added.
                            if (notFoundCount >= MAX_NOT_FOUND_FILES)
                            {
                                break;
                            }
                        }
                    }
                }
                // The missing-file message uses the Exclamation kind and is shown before any files
                // are added.
                if (notFoundCount > 0)
                {
                    CustomMessageOkDialog dialog = new(DialogUtil.MessageKind.Exclamation,
                        XmlMessageUtil.GetMessageAsAid(FILES_NOT_FOUND, sb.ToString()));
                    await controller.RaiseShowDaialogEvent(dialog);
                }

                // 指定数未満は選択したものを再生
                if (notFoundCount < MAX_NOT_FOUND_FILES)
                {
                    await MainWindowUtil.AddFilePlayList(files, viewModel, controller, param, player);
                }
            }
            else if (model != null)
            {
                // Internet favorites load one stream through the URL overload, which replaces the
                // whole playlist.
                if (model.FavoriteType == ModelType.Internet_MP3 ||
                    model.FavoriteType == ModelType.Internet_Other)
                {
                    if (!string.IsNullOrEmpty(model.LocationPath) && !string.IsNullOrEmpty(model.Title))
                    {
                        await MainWindowUtil.AddFilePlayList(model.LocationPath, model.Title, model.Codec, model.FaviconUrl,
                            viewModel, controller, player);
                    }
                }
            }
        }
    }
}

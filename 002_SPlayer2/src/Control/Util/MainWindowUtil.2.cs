using RalneNex.Util;
using RalneNex.View.Trigger.Dialog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using SPlayer2.Control.Logic;
using SPlayer2.Model;
using SPlayer2.Model.AppException;
using SPlayer2.Model.Communication;
using SPlayer2.Model.EqualizerData;
using SPlayer2.Model.History;
using SPlayer2.Model.PlayList;
using SPlayer2.Model.WindowArg;
using SPlayer2.Setting;
using SPlayer2.Util;
using SPlayer2.View;
using SPlayer2.ViewModel;


namespace SPlayer2.Control.Util
{
    /// <summary>
    /// メインウィンドウに対する汎用処理を行うクラス
    /// </summary>
    class MainWindowUtil
    {
        // Clearオプション
        private const string CLEAR_OPTION = "Clear";
        // MessageResourceキー
        private const string FILES_NOT_FOUND = "MainWindowUtilNotFoundPlayFiles";
        /// <summary>
        /// This caps both how many missing paths the warning lists and, on reaching it, cancels the
        /// add entirely.
        /// </summary>
        private const int MAX_NOT_FOUND_FILES = 10;

        /// <summary>
        /// PlayListファイルが含まれているか確認する
        /// </summary>
        /// <param name="files">ファイルパスリスト</param>
        /// <returns> ファイルパスリストにプレイリストのファイルが含まれている場合、trueを返す。</returns>
        public static bool IsPlaylistFiles(List<string> files)
        {
            string[] exts = Define.PLAYLIST_EXTS;
            if (files != null)
            {
                foreach (string file in files)
                {
                    // The extension comparison is lower-cased, so ".M3U" matches if the defined
                    // list holds lower-case entries; null paths are skipped.
                    if (file != null && exts.Contains(Path.GetExtension(file).ToLower()))
                    {
                        return true;
                    }
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// PlayListファイルが含まれているか確認する
        /// </summary>
        /// <param name="items">アイテムリスト</param>
        /// <returns> ファイルパスリストにプレイリストのファイルが含まれている場合、trueを返す。</returns>
        public static bool IsPlaylistFiles(List<CommunicationItem> items)
        {
            string[] exts = Define.PLAYLIST_EXTS;
            if (items != null)
            {
                foreach (CommunicationItem item in items)
                {
                    // Items are assumed non-null; only a null FilePath is skipped.
                    if (item.FilePath != null && exts.Contains(Path.GetExtension(item.FilePath).ToLower()))
                    {
                        return true;
                    }
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// プレイリストの追加を行う
        /// </summary>
        /// <param name="items">ファイルパスのリスト</param>
        /// <param name="viewModel">メイン画面VM</param>
        /// <param name="controller">メイン画面のコントローラー</param>
        /// <param name="param">コマンドパラメーター</param>
        /// <param name="player">プレイヤー</param>
        /// <returns></returns>
        /// <remarks>
        /// コマンドパラメーターがClearの場合は、プレイリストをクリアしてからプレイリストの作成を行う
        /// </remarks>
        public static async Task AddFilePlayList(List<string> items, MainWindowViewModel viewModel,
            MainWindowController controller, object param, MusicPlayer player)
        {
            PlayListRW reader = new PlayListRW(viewModel, controller);
            PlayListModel? playList = controller.PlayList;
            List<AbstractItem> addItems = new List<AbstractItem>();
            if (reader != null)
            {
                // 読み込み中のメッセージ表示
                ProcessRateWindowViewModel.SetClose? closeDele = null;
                LightException ex = null;

                // This delegate runs inside the progress window, so clearing, reading and closing
                // all happen while that window is shown.
                ProcessRateWindowViewModel.SetState setState = async (SetIsIndeterminate, CurrentValue, MessageValue, Close, GetCancel, IsEnabledCancelButton) =>
                {
                    SetIsIndeterminate(true);

                    // CDオーディオ再生中 または、MP3ストリーム再生中であれば、プレイリストをクリアする
                    if (viewModel.PlayMode == MainWindowViewModel.PlayListMode.CD_Audio ||
                        viewModel.PlayMode == MainWindowViewModel.PlayListMode.MP3_STTREAMING)
                    {
                        player?.Stop();
                        PlayListUtil.PlayListClear(controller, viewModel, true);
                    }
                    // コマンドパラメーターがある場合
                    else if (param is string clear && CLEAR_OPTION.Equals(clear))
                    {
                        player?.Stop();
                        PlayListUtil.PlayListClear(controller, viewModel, true);
                    }

                    try
                    {
                        // New items are numbered after the last entry; a last TrackNo of 7 makes
                        // the first added file number 8. An empty list starts at 1.
                        uint trackNo = 1;
                        if (playList != null && playList.Items != null && playList.Items.Count > 0)
                        {
                            int listRange = playList.Items.Count - 1;
                            AbstractItem itemRow = playList.Items[listRange];
                            if (itemRow.TrackNo.HasValue && itemRow.TrackNo.HasValue)
                            {
                                trackNo = itemRow.TrackNo.Value + 1;
                            }
                        }

                        foreach (string item in items)
                        {
                            MessageValue(Path.GetFileName(item));
                            closeDele = Close;
                            await Task.Run(async () =>
                            {
                                // trackNo++ runs on a worker thread, but each Task.Run is awaited
                                // before the next, so the numbers stay in sequence.
                                addItems.AddRange(await reader.FileReader(item, trackNo++));
                            });
                            // Cancellation is checked only after each file, so the file being read
                            // is always finished and kept.
                            if (GetCancel().IsCancellationRequested)
                            {
                                break;
                            }
                        }
                    }
                    catch (LightException exception)
                    {
                        // 例外
                        ex = exception;
                    }

                    // ウィンドウを閉じる
                    Close();
                };
                // The add and error steps below rely on this call not returning until the progress
                // window has closed; that is what makes ex and addItems filled in by then.
                controller.RaiseShowWindowEvent(typeof(ProcessRateWindow), setState);

                // 選択項目
                if (ex == null)
                {
                    // Read items are inserted only if the user confirms a position in the insert
                    // window; on cancel, everything read is dropped.
                    if (playList != null && playList.Items != null)
                    {
                        InsertWindowArgs args = new InsertWindowArgs
                        {
                            PlayList = playList
                        };
                        InsertWindowViewModel vm =
                            (InsertWindowViewModel)controller.RaiseShowWindowEvent(typeof(InsertWindow), args);
                        if (vm.IsOk)
                        {
                            reader.AddPlayListItems(addItems, vm.SelectedValue);
                        }
                    }
                }

                // 例外
                if (ex != null)
                {
                    CustomMessageOkDialog dialog =
                        new CustomMessageOkDialog(DialogUtil.MessageKind.Error, ex.Message);
                    await controller.RaiseShowDaialogEvent(dialog);
                }

                // プレイリストがあれば、先頭アイテムを選択する
                if (playList != null && playList.Items != null && playList.Items.Count > 0)
                {
                    // The first item is selected only when nothing is selected yet, so an existing
                    // selection is kept.
                    viewModel.SelectedItem ??= playList.Items[0];
                }
            }
        }

        /// <summary>
        /// プレイリストの追加を行う（内部再生プレイリスト用）
        /// </summary>
        /// <param name="items">ファイルパスのリスト</param>
        /// <param name="viewModel">メイン画面VM</param>
        /// <param name="controller">メイン画面のコントローラー</param>
        /// <param name="player">プレイヤー</param>
        public static async Task AddFilePlayList(List<string> items, MainWindowViewModel viewModel,
            MainWindowController controller, MusicPlayer player)
        {
            PlayListRW reader = new PlayListRW(viewModel, controller);
            PlayListModel? playList = controller.PlayList;
            List<AbstractItem> addItems = new List<AbstractItem>();

            // CDオーディオ再生中 または、MP3ストリーム再生中であれば、プレイリストをクリアする
            if (viewModel.PlayMode == MainWindowViewModel.PlayListMode.CD_Audio ||
                viewModel.PlayMode == MainWindowViewModel.PlayListMode.MP3_STTREAMING)
            {
                player?.Stop();
                PlayListUtil.PlayListClear(controller, viewModel, true);
            }
            else if (IsPlaylistFiles(items) && SettingUtil<SettingModel>.GetInstance().Setting.IsLoadPlaylist)
            {
                player?.Stop();
                PlayListUtil.PlayListClear(controller, viewModel, true);
            }

            // 読み込み中のメッセージ表示
            ProcessRateWindowViewModel.SetClose? closeDele = null;
            LightException ex = null;

            ProcessRateWindowViewModel.SetState setState = async (SetIsIndeterminate, CurrentValue, MessageValue, Close, GetCancel, IsEnabledCancelButton) =>
            {
                SetIsIndeterminate(true);

                try
                {
                    uint trackNo = 1;
                    if (playList != null && playList.Items != null && playList.Items.Count > 0)
                    {
                        int listRange = playList.Items.Count - 1;
                        AbstractItem itemRow = playList.Items[listRange];
                        if (itemRow.TrackNo.HasValue && itemRow.TrackNo.HasValue)
                        {
                            trackNo = itemRow.TrackNo.Value + 1;
                        }
                    }

                    // Files are read in natural order, so "2.mp3" comes before "10.mp3" and track
                    // numbers follow that order.
                    foreach (string item in
                             NaturalSortUtil.OrderByAlphaNumeric(items, m => m))
                    {
                        MessageValue(Path.GetFileName(item));
                        closeDele = Close;
                        await Task.Run(async () =>
                        {
                            addItems.AddRange(await reader.FileReader(item, trackNo++));
                        });
                        if (GetCancel().IsCancellationRequested)
                        {
                            break;
                        }
                    }
                }
                catch (LightException exception)
                {
                    // 例外
                    ex = exception;
                }

                // ウィンドウを閉じる
                Close();
            };
            controller.RaiseShowWindowEvent(typeof(ProcessRateWindow), setState);

            // 選択項目
            if (ex == null)
            {
                if (playList != null && playList.Items != null)
                {
                    InsertWindowArgs args = new InsertWindowArgs
                    {
                        PlayList = playList
                    };
                    InsertWindowViewModel vm =
                        (InsertWindowViewModel)controller.RaiseShowWindowEvent(typeof(InsertWindow), args);
                    if (vm.IsOk)
                    {
                        reader.AddPlayListItems(addItems, vm.SelectedValue);
                    }
                }
            }

            // 例外
            if (ex != null)
            {
                CustomMessageOkDialog dialog =
                    new CustomMessageOkDialog(DialogUtil.MessageKind.Error, ex.Message);
                await controller.RaiseShowDaialogEvent(dialog);
            }
        }

        /// <summary>
        /// プレイリストの追加を行う（外部連携用）
        /// </summary>
        /// <param name="items">ファイルパスのリスト（PlayListファイルを含む）</param>
        /// <param name="viewModel">メイン画面VM</param>
        /// <param name="controller">メイン画面のコントローラー</param>
        /// <param name="player">プレイヤー</param>
        public static async Task AddFilePlayList(List<CommunicationItem> items, MainWindowViewModel viewModel,
            MainWindowController controller, MusicPlayer player)
        {
            SettingUtil<SettingModel> sUtil = SettingUtil<SettingModel>.GetInstance();
            PlayListRW reader = new PlayListRW(viewModel, controller);
            PlayListModel? playList = controller.PlayList;

            // CDオーディオ再生中 または、MP3ストリーム再生中であれば、プレイリストをクリアする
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
                // 選択項目
                if (playList != null && playList.Items != null && !controller.RaiseCheckOpenedWindowEvent())
                {
                    // UIスレッドで処理
                    await viewModel.Dispatcher.BeginInvoke((InsertWindowTask));

                    // 再生準備中のメッセージ表示
                    async Task InsertWindowTask()
                    {
                        InsertWindowArgs args = new InsertWindowArgs
                        {
                            PlayList = playList
                        };
                        InsertWindowViewModel vm =
                            (InsertWindowViewModel)controller.RaiseShowWindowEvent(typeof(InsertWindow), args);
                        if (vm.IsOk)
                        {
                            ProcessRateWindowViewModel.SetState setState = async (SetIsIndeterminate, CurrentValue, MessageValue, Close, GetCancel, IsEnabledCancelButton) =>
                            {
                                SetIsIndeterminate(true);
                                string messageValue = XmlMessageUtil.GetMessageAsAid("MainWindowControllerPreparation");
                                MessageValue(messageValue);
                                // The short delay lets the preparation message render before the
                                // reading blocks the progress window.
                                await Task.Delay(50);
                                // Items are read and inserted straight at the chosen position, so
                                // nothing is collected and added afterwards here.
                                await reader.FileReaders(items, playList, vm.SelectedValue);
                                // ウィンドウを閉じる
                                Close();
                            };
                            controller.RaiseShowWindowEvent(typeof(ProcessRateWindow), setState);
                            // Command availability is refreshed once the list has changed.
                            viewModel.CommandExecuteCheck();

                            // プレイリストがあれば、先頭アイテムを選択する
                            if (playList != null && playList.Items != null && playList.Items.Count > 0)
                            {
                                viewModel.SelectedItem ??= playList.Items[0];
                            }
                        }
                    }
                }
            }
            catch (LightException ex)
            {
                // UIスレッドで処理
                await viewModel.Dispatcher.BeginInvoke((InsertWindowTask));

                // 値のセット・ダイアログ表示
                async Task InsertWindowTask()
                {
                    // 例外
                    CustomMessageOkDialog dialog =
                        new CustomMessageOkDialog(DialogUtil.MessageKind.Error, ex.Message);
                    await controller.RaiseShowDaialogEvent(dialog);
                }
            }
        }

        /// <summary>
        /// プレイリストの追加を行う（MP3ストリーム）
        /// </summary>
        /// <param name="url">URL</param>
        /// <param name="name">Name</param>
        /// <param name="codec">Codec</param>
        /// <param name="faviconUrl">ファビコンURL</param>
        /// <param name="viewModel">メイン画面VM</param>
        /// <param name="controller">メイン画面のコントローラー</param>
        /// <param name="player">プレイヤー</param>
        public static async Task AddFilePlayList(string url, string name, string codec, string faviconUrl,
            MainWindowViewModel viewModel,
            MainWindowController controller, MusicPlayer player)
        {
            PlayListRW reader = new PlayListRW(viewModel, controller);
            PlayListModel? playList = controller.PlayList;

            // 読み込み中のメッセージ表示
            ProcessRateWindowViewModel.SetClose? closeDele = null;
            LightException? ex = null;

            ProcessRateWindowViewModel.SetState setState = async (SetIsIndeterminate, CurrentValue, MessageValue, Close, GetCancel, IsEnabledCancelButton) =>
            {
                SetIsIndeterminate(true);
                string messageValue = XmlMessageUtil.GetMessageAsAid("MainWindowControllerPreparation");
                MessageValue(messageValue);
                // A stream always replaces the whole list, whatever the play mode or parameter.
                player?.Stop();
                PlayListUtil.PlayListClear(controller, viewModel, true);
                try
                {
                    closeDele = Close;
                    if (viewModel.PlayState != MainWindowViewModel.PlayStatus.Stop)
                    {
                        player?.Stop();
                    }

                    await reader.MP3StreamingReader(url, playList, name, codec, faviconUrl);

                    // プレイリストがあれば、先頭アイテムを選択する
                    if (playList != null && playList.Items != null && playList.Items.Count > 0)
                    {
                        viewModel.SelectedItem ??= playList.Items[0];
                    }

                    // ランダム設定中は解除する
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
                catch (LightException exception)
                {
                    // 例外
                    ex = exception;
                }

                // ウィンドウを閉じる
                Close();
            };
            controller.RaiseShowWindowEvent(typeof(ProcessRateWindow), setState);

            // 例外
            if (ex != null)
            {
                CustomMessageOkDialog dialog =
                    new CustomMessageOkDialog(DialogUtil.MessageKind.Error, ex.Message);
                await controller.RaiseShowDaialogEvent(dialog);
            }
        }

        /// <summary>
        /// 履歴を読み込む
        /// </summary>
        /// <param name="viewModel">メイン画面VM</param>
        /// <param name="controller">メイン画面のコントローラー</param>
        /// <param name="player">プレイヤー</param>
        /// <param name="param">コマンドパラメーター</param>
        /// <param name="model">HistoryModel</param>
        /// <returns></returns>
        public static async Task LoadHistory(MainWindowViewModel viewModel, MainWindowController controller,
            MusicPlayer player, object param, HistoryModel model)
        {
            // Local history entries go through the file path; a file that no longer exists shows
            // an error instead of being added.
            if (model.HistoryType == Define.ModelType.Local_MP3)
            {
                if (!string.IsNullOrEmpty(model.LocationPath))
                {
                    // ファイル存在チェック
                    if (File.Exists(model.LocationPath))
                    {
                        List<string> list = [model.LocationPath];
                        await AddFilePlayList(list, viewModel, controller, param, player);
                    }
                    else
                    {
                        CustomMessageOkDialog dialog =
                            new CustomMessageOkDialog(DialogUtil.MessageKind.Error,
                                XmlMessageUtil.GetMessageAsAid("MainWindowControllerPlayFileNotFound"));
                        await controller.RaiseShowDaialogEvent(dialog);
                    }
                }
            }
            else if (model.HistoryType is Define.ModelType.Internet_MP3 or Define.ModelType.Internet_Other)
            {
                // A stream entry needs both URL and title; if either is missing, nothing is done.
                if (!string.IsNullOrEmpty(model.LocationPath) &&
                    !string.IsNullOrEmpty(model.Title))
                {
                    await AddFilePlayList(model.LocationPath, model.Title, model.Codec, model.FaviconUrl,
                        viewModel, controller, player);
                }
            }
        }


        /// <summary>
        /// お気に入りを読み込む
        /// </summary>
        /// <param name="viewModel">メイン画面VM</param>
        /// <param name="controller">メイン画面のコントローラー</param>
        /// <param name="player">プレイヤー</param>
        /// <param name="param">コマンドパラメーター</param>
        /// <param name="models">FavoriteModelのコレクション</param>
        /// <returns></returns>
        public static async Task LoadFavorite(MainWindowViewModel viewModel, MainWindowController controller,
            MusicPlayer player, object param, System.Collections.ObjectModel.Collection<FavoriteModel> models)
        {
            // The type of the first selected favourite decides which path is taken for the whole
            // selection.
            FavoriteModel? model = FavoriteUtil.GetSelectedItem(models);
            if (model != null && model.FavoriteType == Define.ModelType.Local_MP3)
            {
                List<string> files = new List<string>();
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                int notFoundCount = 0;

                // Empty paths are skipped without being counted as missing.
                foreach (FavoriteModel favoriteModel in FavoriteUtil.GetSelectedItems(models))
                {
                    if (!string.IsNullOrEmpty(favoriteModel.LocationPath))
                    {
                        // ファイル存在チェック
                        if (File.Exists(favoriteModel.LocationPath))
                        {
                            files.Add(favoriteModel.LocationPath);
                        }
                        else
                        {
                            // Not Found Filesに格納する
                            stringBuilder.AppendLine(favoriteModel.LocationPath);
                            notFoundCount++;
                            // 10件以上は無視する
                            if (notFoundCount >= MAX_NOT_FOUND_FILES)
                            {
                                break;
                            }
                        }
                    }
                }

                // ファイル読み込みエラーがあった場合は、それを表示する
                if (notFoundCount > 0)
                {
                    CustomMessageOkDialog noFound =
                        new CustomMessageOkDialog(DialogUtil.MessageKind.Warning,
                            XmlMessageUtil.GetMessageAsAid(FILES_NOT_FOUND, stringBuilder.ToString()));
                    await controller.RaiseShowDaialogEvent(noFound);
                }

                // If ten missing files are reached, loading stops and none of the found files are
                // added; with fewer misses, the rest are added after the warning.
                if (notFoundCount < MAX_NOT_FOUND_FILES)
                {
                    await AddFilePlayList(files, viewModel, controller, param, player);
                }
            }
            else if (model != null)
            {
                if (model.FavoriteType is Define.ModelType.Internet_MP3 or Define.ModelType.Internet_Other)
                {
                    if (!string.IsNullOrEmpty(model.LocationPath) &&
                        !string.IsNullOrEmpty(model.Title))
                    {
                        // Only the single selected stream is played, because a stream replaces the
                        // whole list.
                        await AddFilePlayList(model.LocationPath, model.Title, model.Codec, model.FaviconUrl,
                            viewModel, controller, player);
                    }
                }
            }
        }
    }
}

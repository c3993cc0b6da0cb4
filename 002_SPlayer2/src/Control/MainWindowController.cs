/*
 * Runs the main player window. It creates the playlist reader and the music player, restores
 * window, volume, column and playlist state from the SettingModel singleton when the content is
 * first shown, and writes that state back when the window closes. Each user action is a pair of
 * methods: an XxxCommand that does the work and an XxxCommandCanExecute that decides from
 * PlayMode, PlayState, the selected item and the playlist whether the action is enabled. The
 * playlist is shown through a default collection view sorted live on KanriNo, and most edits are
 * handed to PlayListUtil or MainWindowUtil together with this controller and the view model.
 * InitializeCommand has to run first, because the other commands depend on the _reader, _player
 * and PlayList it creates. The history list, the search hit count and the play-in-progress flag
 * are fields shared by several commands.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using RalneNex.Controller;
using RalneNex.Util;
using RalneNex.View.Trigger.Dialog;
using RalneNex.ViewModel;
using SPlayer2.Control.Logic;
using SPlayer2.Control.Util;
using SPlayer2.Model;
using SPlayer2.Model.AppException;
using SPlayer2.Model.AudioCD;
using SPlayer2.Model.Communication;
using static SPlayer2.Model.Define;
using SPlayer2.Model.EqualizerData;
using SPlayer2.Model.History;
using SPlayer2.Model.PlayList;
using SPlayer2.Model.Player;
using SPlayer2.Service;
using SPlayer2.Setting;
using SPlayer2.Util;
using SPlayer2.View;
using SPlayer2.ViewModel;

namespace SPlayer2.Control {
    /// <summary>
    /// MainWindow コントローラクラス
    /// </summary>
    /// <remarks>MainWindowの操作に関するクラス</remarks>
    internal partial class MainWindowController : AbstractController<MainWindowViewModel> {

        /// <summary>オンラインヘルプＵＲＬ</summary>
        private const string URL_ONLINE_HELP = "https://www.vendor.example/help/help-splayer3_0.html";

        /// <summary>パラメータ名　クリア</summary>
        /// <remarks>ファイルドロップダウンメニューのパラメータに使用する</remarks>
        private const string CLEAR_OPTION = "Clear";

        // メッセージＩＤ用文字列
        /// <summary>メッセージＩＤ　ファイル選択タイトル</summary>
        private const string MAINWINDOW_CONTROLLER_FILESELECT = "MainWindowControllerFileSelect";
        /// <summary>メッセージＩＤ　ファイル選択用　日本語名</summary>
        private const string MAINWINDOW_CONTROLLER_AUDIOFILE = "MainWindowControllerAudioFile";
        /// <summary>メッセージＩＤ　一覧クリア確認メッセージ</summary>
        private const string MAINWINDOW_CONTROLLER_CLEAR_YESNO = "MainWindowControllerPlayListClearYesNo";
        /// <summary>メッセージＩＤ　一覧クリア完了メッセージ</summary>
        private const string MAINWINDOW_CONTROLLER_CLEARED = "MainWindowControllerPlayListClearSuccess";
        /// <summary>メッセージＩＤ　最初に下準備メッセージ</summary>
        internal const string MAINWINDOW_CONTROLLER_PREPARATION = "MainWindowControllerPreparation";
        /// <summary>メッセージＩＤ　再生対象が見つからないアラートメッセージ</summary>
        internal const string MAINWINDOW_CONTROLLER_PLAYFILENOTFOUND = "MainWindowControllerPlayFileNotFound";
        /// <summary>メッセージＩＤ　検索対象　タイトル</summary>
        private const string MAINWINDOW_CONTROLLER_SEARCH_SELECT_TITLE = "MainWindowControllerSearchSelectTitle";
        /// <summary>メッセージＩＤ　検索対象　アーティスト</summary>
        private const string MAINWINDOW_CONTROLLER_SEARCH_SELECT_ARTIST = "MainWindowControllerSearchSelectArtist";
        /// <summary>メッセージＩＤ　履歴クリア確認メッセージ</summary>
        private const string MAINWINDOW_CONTROLLER_QUESTION_CLEAR_HISTORIES = "MainWindowControllerQuestionClearHistories";
        /// <summary>メッセージＩＤ　履歴クリア完了メッセージ</summary>
        private const string MAINWINDOW_CONTROLLER_INFORMATION_CLEARED_HISTORIES = "MainWindowControllerInformationClearedHistories";

        /// <summary>タイトル文字サイズ</summary>
        internal const double MAINWINDOW_TITLE_FONTSIZE = 24;

        /// <summary>Playリストの読み込みクラス</summary>
        private PlayListRW _reader = null;
        /// <summary>音楽プレイヤークラス</summary>
        private MusicPlayer _player = null;
        /// <summary>CD挿入を監視するためのクラス</summary>
        private CdDriveSupport _cdDriveChk;
        /// <summary>Playコマンド処理中フラグ</summary>
        private bool _workingPlayCommand = false;
        /// <summary>プレイリストエリアの高さ</summary>
        private double _playListHeight = 0;
        /// <summary>検索したカウント数</summary>
        private uint _SearchMatchCount = 0;

        /// <summary>履歴リスト</summary>
        private HistoryList? _histories;

        /// <summary>再生状態を制御する列挙型</summary>
        [Flags]
        enum EXECUTION_STATE : uint
        {
            /// <summary>スリープ禁止</summary>
            ES_SYSTEM_REQUIRED = 0x00000001,
            /// <summary>ディスプレイの電源オフ禁止</summary>
            ES_DISPLAY_REQUIRED = 0x00000002,
            /// <summary>モダンスタンバイでもシステムの状態を有効に保つ</summary>
            ES_AWAYMODE_REQUIRED = 0x00000040,
            /// <summary>状態を持続させる</summary>
            ES_CONTINUOUS = 0x80000000,
        }

        /// <summary>スリープ防止</summary>
        /// <see href="https://learn.microsoft.com/en-us/windows/win32/api/winbase/nf-winbase-setthreadexecutionstate">Microsoft / SetThreadExecutionState</see>
        /// <remarks>スリープ防止はkernel32の関数で実現している</remarks>
        /// <param name="esFlags">実行状態</param>
        /// <returns>前回のステート</returns>
        [LibraryImport("kernel32.dll")]
        private static partial EXECUTION_STATE SetThreadExecutionState(EXECUTION_STATE esFlags);

        /// <summary>プレイリストモデルのプロパティ</summary>
        /// <value>
        ///     プレイリストモデルの値を指定・取得する
        /// </value>
        public PlayListModel PlayList { get; set; }

        /// <summary>MusicPlayer 初期化メソッド</summary>
        /// <remarks>
        ///     このクラスのインスタンスを生成後に呼び出す必要あり
        ///     コントローラー内でコントローラーのインスタンスを持ちたくない場合に有効
        /// </remarks>
        public void InitializeCommand() {
            // The reader and the player both receive the view model and this controller. Nothing
            // else here assigns them, so until this method runs, the null checks on _reader and
            // _player in the other commands skip their work.
            _reader = new(ViewModel, this);
            _player = new(ViewModel, this);
            _player.Init();
            ViewModel.IsCompactMode = false;
            PlayList = new();
            // The view model gets the default collection view over PlayList.Items, not the
            // collection itself. The sort added next therefore changes only what the grid shows,
            // and PlayList.Items keeps its own insertion order.
            ViewModel.PlayItems = CollectionViewSource.GetDefaultView(PlayList.Items);
            ViewModel.PlayItems.SortDescriptions.Add(
                    new SortDescription("KanriNo", ListSortDirection.Ascending));
            // Live sorting is switched on only when the view supports ICollectionViewLiveShaping.
            // With no LiveSortingProperties listed, it follows the KanriNo sort description, so a
            // changed KanriNo moves the row without the view being rebuilt.
            if (ViewModel.PlayItems is ICollectionViewLiveShaping liveShaping) {
                liveShaping.IsLiveSorting = true;
            }

            ViewModel.IsAllowDrop = true;

            SettingUtil<SettingModel> sUtil = SettingUtil<SettingModel>.GetInstance();
            // Each saved dimension is applied only when it is present; a null setting leaves the
            // view model's default. LoadedCommand applies the same two values again later.
            if (sUtil.Setting.WindowHeight != null) {
                ViewModel.WindowHeight = sUtil.Setting.WindowHeight.Value;
            }
            if (sUtil.Setting.WindowWidth != null) {
                ViewModel.WindowWidth = sUtil.Setting.WindowWidth.Value;
            }
        }

        /// <summary>Content表示後の処理</summary>
        public async Task ContentRenderCommand() {
            // Restores the remaining saved state after the content is shown, reloads the saved
            // playlist behind a progress window, adds files named on the command line, and finally
            // waits on the inter-process channel for more files.
            SettingUtil<SettingModel> sUtil = SettingUtil<SettingModel>.GetInstance();

            // When muted, the slider is forced to 0 and the stored Volume is ignored. The level
            // from before muting is kept separately in MuteBeforeVolume (see MuteChangeCommand).
            ViewModel.IsMute = sUtil.Setting.IsMute;
            if (ViewModel.IsMute) {
                ViewModel.VolumeValue = 0;
            } else if (sUtil.Setting.Volume != null) {
                ViewModel.VolumeValue = sUtil.Setting.Volume.Value;
            }
            // InitializeCommand has already set IsCompactMode to false. A saved true therefore
            // differs and goes through ChangeWindowSizeForCompactMode with isInitialize true,
            // which shrinks the window without overwriting the backup width. A saved false matches
            // and only sets the resize mode.
            if (sUtil.Setting.IsCompactMode == null) {
                ViewModel.IsCompactMode = false;
                ViewModel.WindowResize = ResizeMode.CanResize;
            } else {
                bool? beforeValue = ViewModel.IsCompactMode;
                bool? afterValue = sUtil.Setting.IsCompactMode;
                if (beforeValue != afterValue) {
                    ViewModel.IsCompactMode = sUtil.Setting.IsCompactMode;
                    ChangeWindowSizeForCompactMode(true);
                } else if (ViewModel.IsCompactMode is not null && ViewModel.IsCompactMode.Value) {
                    ViewModel.WindowResize = ResizeMode.NoResize;
                } else {
                    ViewModel.WindowResize = ResizeMode.CanResize;
                }
            }
            // The play-count column is shown only for an explicit true; a null or false setting
            // collapses it.
            if (sUtil.Setting.IsEnablePlayCount == true) {
                ViewModel.PlayCountVisibility = Visibility.Visible;
            } else {
                ViewModel.PlayCountVisibility = Visibility.Collapsed;
            }
            // The same HistoryList instance is handed to every history update below and written
            // back to the settings in WindowClosingCommand.
            if (sUtil.Setting.Histories != null) {
                _histories = sUtil.Setting.Histories;
            } else {
                _histories = new HistoryList();
            }

            // Column widths are parsed with the same DataGridLengthConverter that
            // WindowClosingCommand uses to save them, so values such as "Auto" or "2*" round-trip.
            // An empty setting gives Auto, except for the title column, which defaults to one star
            // and takes the remaining width.
            DataGridLengthConverter converter = new();
            if (string.IsNullOrEmpty(sUtil.Setting.MainWindowGridNoWidth)) {
                ViewModel.DataGridNoWidth = DataGridLength.Auto;
            } else if (converter.ConvertFromString(sUtil.Setting.MainWindowGridNoWidth) is DataGridLength noWidth) {
                ViewModel.DataGridNoWidth = noWidth;
            }

            if (string.IsNullOrEmpty(sUtil.Setting.MainWindowGridArtistWidth)) {
                ViewModel.DataGridArtistWidth = DataGridLength.Auto;
            } else if (converter.ConvertFromString(sUtil.Setting.MainWindowGridArtistWidth) is DataGridLength artistWidth) {
                ViewModel.DataGridArtistWidth = artistWidth;
            }

            if (string.IsNullOrEmpty(sUtil.Setting.MainWindowGridTitleWidth)) {
                ViewModel.DataGridTitleWidth = new DataGridLength(1, DataGridLengthUnitType.Star);
            } else if (converter.ConvertFromString(sUtil.Setting.MainWindowGridTitleWidth) is DataGridLength titleWidth) {
                ViewModel.DataGridTitleWidth = titleWidth;
            }

            if (string.IsNullOrEmpty(sUtil.Setting.MainWindowGridPlayTimeWidth)) {
                ViewModel.DataGridPlayTimeWidth = DataGridLength.Auto;
            } else if (converter.ConvertFromString(sUtil.Setting.MainWindowGridPlayTimeWidth) is DataGridLength playTimeWidth) {
                ViewModel.DataGridPlayTimeWidth = playTimeWidth;
            }

            if (string.IsNullOrEmpty(sUtil.Setting.MainWindowGridPlayCountWidth)) {
                ViewModel.DataGridPlayCountWidth = DataGridLength.Auto;
            } else if (converter.ConvertFromString(sUtil.Setting.MainWindowGridPlayCountWidth) is DataGridLength playCountWidth) {
                ViewModel.DataGridPlayCountWidth = playCountWidth;
            }

            ViewModel.IsEnabledPauseButton = true;
            ViewModel.IsEnabledPreviousButton = true;
            ViewModel.IsEnabledNextButton = true;

            // Each search choice pairs a display text looked up by message ID with the
            // SearchTarget value that SearchExecuteCommand compares against.
            List<KeyValuePair<string, SearchTarget>> searchTargets = [
                new(XmlMessageUtil.GetMessageAsAid(MAINWINDOW_CONTROLLER_SEARCH_SELECT_TITLE),
                        SearchTarget.Title),
                new(XmlMessageUtil.GetMessageAsAid(MAINWINDOW_CONTROLLER_SEARCH_SELECT_ARTIST),
                        SearchTarget.Artist)
            ];
            ViewModel.SearchTargets = searchTargets;

            // Colors are applied once right away; afterwards they are reapplied only through the
            // AccentColorChanged handler below.
            ColorChangeUtil.ColorService(ViewModel);

            // アクセントカラーの変更監視を開始する
            ColorChangeUtil.CheckAccentColorStart();

            // 色が変わった時の処理 UI Thread
            ColorChangeUtil.AccentColorChanged += (object? sender, EventArgs e) => {
                // The handler does not recolor directly. It queues ColorService on the view
                // model's dispatcher with BeginInvoke, so the update runs on that dispatcher's
                // thread. If Dispatcher is null, the change is ignored.
                ViewModel.Dispatcher?.BeginInvoke(() => {
                    ColorChangeUtil.ColorService(ViewModel);
                });
            };

            // スリープ防止
            if (sUtil.Setting.IsPreventSleep) {
                // ES_SYSTEM_REQUIRED combined with ES_CONTINUOUS keeps the system from sleeping
                // until the state is replaced. WindowClosingCommand resets it by passing
                // ES_CONTINUOUS alone. The display may still turn off, because ES_DISPLAY_REQUIRED
                // is not set.
                SetThreadExecutionState(
                    EXECUTION_STATE.ES_SYSTEM_REQUIRED | EXECUTION_STATE.ES_CONTINUOUS);
            }

            // Only the type of the first saved item chooses the play mode; later items never
            // change it. A first item of any other type leaves PlayMode as it is.
            if (_reader != null && sUtil.Setting.Items != null && sUtil.Setting.Items.Count > 0) {
                LightException? ex = null;

                // プレイリストの種類によって表示ビューを変更する
                if (sUtil.Setting.Items[0] is PlayFileItem) {
                    if (ViewModel.PlayMode != MainWindowViewModel.PlayListMode.MUSIC_FILE) {
                        ViewModel.PlayMode = MainWindowViewModel.PlayListMode.MUSIC_FILE;
                    }
                } else if (sUtil.Setting.Items[0] is PlayInternetItem) {
                    if (ViewModel.PlayMode != MainWindowViewModel.PlayListMode.MP3_STTREAMING) {
                        ViewModel.PlayMode = MainWindowViewModel.PlayListMode.MP3_STTREAMING;
                    }
                } else if (sUtil.Setting.Items[0] is PlayCdItem) {
                    if (ViewModel.PlayMode != MainWindowViewModel.PlayListMode.CD_Audio) {
                        ViewModel.PlayMode = MainWindowViewModel.PlayListMode.CD_Audio;
                    }
                }

                // This delegate is handed to the progress window, which supplies callbacks for the
                // indicator, the message and closing. It loads the saved items and records a
                // LightException in ex instead of letting it escape, so the error can be shown
                // after the window call returns.
                ProcessRateWindowViewModel.SetState SetOnExecute = async (setIsIndeterminate,
                            setProgressValue, setMessage, setClose, getCancel, setIsEnabledCancelButton) => {

                    setIsIndeterminate(true);

                    try {
                        setIsIndeterminate(true);
                        // Task.Delay always completes asynchronously, so the loading below runs as
                        // a continuation after a 10 ms wait instead of synchronously inside the
                        // caller.
                        await Task.Delay(10);

                        _reader.AddPlayListItems(sUtil.Setting.Items);
                        // SelectedTrackNo is nullable. When it is null, the lifted comparison is
                        // false and nothing is selected. Otherwise each index from 0 up to it is
                        // selected in turn and the last one stays selected: for example, 2 selects
                        // the items for 0, 1 and 2 and leaves the one for 2.
                        for (uint i = 0;i <= sUtil.Setting.SelectedTrackNo;i++) {
                            AbstractItem m = PlayListUtil.GetItem(this, i);
                            ViewModel.SelectedItem = m;
                        }

                    } catch (LightException lex) {
                        ex = lex;
                    }
                    // setClose runs after both the successful load and a caught LightException.
                    setClose();
                    return;

                };

                // The returned view model is discarded; only ex, filled inside the delegate, is
                // checked afterwards.
                _ = RaiseShowWindowEvent(typeof(ProcessRateWindow), SetOnExecute, true, true);
                // ここはProcessRateWindowが終わったとき
                if (ex != null) {
                    CustomMessageOkDialog dialog = new(DialogUtil.MessageKind.Error, ex.Message);
                    await RaiseShowDaialogEvent(dialog);
                }

            }

            // コマンド引数のチェック
            List<string> playList = [];
            // Index 0 of GetCommandLineArgs is the program itself, so collection starts at 1.
            // Every remaining argument is treated as a path to add.
            for (int i = 1;i < Environment.GetCommandLineArgs().Length;i++) {
                playList.Add(Environment.GetCommandLineArgs()[i]);
            }

            if (_reader != null && playList.Count > 0) {
                await MainWindowUtil.AddFilePlayList(playList, ViewModel, this, _player);
            }
            // The history menu is rebuilt once here, after both the saved playlist and the
            // command-line files have been handled.
            HistoryUtil.SetHistoris(ViewModel, _histories);

            // 外部プログラムからの受信処理
            ProcessCommunicationService mmfs = new();
            // Each message read through ReadMMF goes through this callback. Existing local files
            // are recorded in the history, all received items are added to the playlist, the
            // history menu is rebuilt, and the received list is emptied. Because this is the last
            // statement, every restore step above has finished before the first message is
            // handled.
            await mmfs.ReadMMF(async (CommunicationModel model) => {
                if (model.Items != null && model.Items.Count > 0) {
                    foreach (CommunicationItem item in model.Items) {
                        // Only paths that exist on disk are written to the history; the playlist
                        // call below still receives every item.
                        if (File.Exists(item.FilePath) && _histories != null) {
                            _histories.Add(new HistoryModel() {
                                HistoryType = ModelType.Local,
                                LocationPath = item.FilePath,
                                Title = System.IO.Path.GetFileName(item.FilePath),
                                EntryDate = DateTime.Now
                            });
                        }
                    }
                }
                if (_reader != null && model.Items != null && model.Items.Count > 0) {
                    await MainWindowUtil.AddFilePlayList(model.Items, ViewModel, this, _player);
                    // The history menu is rebuilt through the view model's dispatcher with
                    // InvokeAsync, so it runs on that dispatcher's thread whatever thread the
                    // callback is on.
                    await ViewModel.Dispatcher.InvokeAsync(() => {
                        HistoryUtil.SetHistoris(ViewModel, _histories);
                    });
                    // The items are cleared only after being added, so the same paths are not
                    // processed twice from this model instance.
                    model.Items.Clear();
                    model.Items.EnsureCapacity(10);
                }
            });
        }

        /// <summary>終了コマンド</summary>
        public void ExitCommand() {
            RaiseCloseWindowEvent();
        }

        /// <summary>Loadedコマンド</summary>
        public void LoadedCommand() {
            // A saved maximized flag wins: the window is maximized and the method returns before
            // Normal is set. A null or false flag leaves the window in the Normal state.
            SettingUtil<SettingModel> sUtil = SettingUtil<SettingModel>.GetInstance();
            if (sUtil.Setting.WindowWidth != null) {
                ViewModel.WindowWidth = sUtil.Setting.WindowWidth.Value;
            }
            if (sUtil.Setting.WindowHeight != null) {
                ViewModel.WindowHeight = sUtil.Setting.WindowHeight.Value;
            }
            if (sUtil.Setting.IsWindowMaximum != null) {
                if (sUtil.Setting.IsWindowMaximum.Value == true) {
                    ViewModel.WindowState = WindowState.Maximized;
                    return;
                }
            }
            ViewModel.WindowState = WindowState.Normal;
        }

        /// <summary>ウィンドウ閉じるコマンド</summary>
        public async Task WindowClosingCommand() {

            // 再生中は止める
            if (ViewModel.PlayState != AudioPlayer.PlayState.Stopped) {
                // Playback is stopped before the state below is saved, in any state other than
                // Stopped, including paused.
                _player?.Stop();
            }

            // アクセントカラーの変更監視を終了する
            ColorChangeUtil.CheckAccentColorEnd();

            // Passing ES_CONTINUOUS alone clears the sleep-prevention requirement set in
            // ContentRenderCommand.
            SetThreadExecutionState(EXECUTION_STATE.ES_CONTINUOUS);

            SettingUtil<SettingModel> sUtil = SettingUtil<SettingModel>.GetInstance();
            // Width and height are stored only from the Normal state, so a maximized window never
            // overwrites the restored size. A minimized window matches neither branch and leaves
            // IsWindowMaximum as it was.
            if (ViewModel.WindowState == WindowState.Normal) {
                sUtil.Setting.WindowWidth = ViewModel.WindowWidth;
                sUtil.Setting.WindowHeight = ViewModel.WindowHeight;
                sUtil.Setting.IsWindowMaximum = false;
            }
            if (ViewModel.WindowState == WindowState.Maximized) {
                sUtil.Setting.IsWindowMaximum = true;
            }

            // The compact flag and the shared history list are written back here and reach the
            // file with the single SaveSetting call at the end.
            sUtil.Setting.IsCompactMode = ViewModel.IsCompactMode;
            sUtil.Setting.Histories = _histories;

            DataGridLengthConverter converter = new();
            // Each width is written as a string with the converter that ContentRenderCommand uses
            // to read it back.
            sUtil.Setting.MainWindowGridNoWidth = converter.ConvertToString(ViewModel.DataGridNoWidth);
            sUtil.Setting.MainWindowGridArtistWidth = converter.ConvertToString(ViewModel.DataGridArtistWidth);
            sUtil.Setting.MainWindowGridTitleWidth = converter.ConvertToString(ViewModel.DataGridTitleWidth);
            sUtil.Setting.MainWindowGridPlayTimeWidth = converter.ConvertToString(ViewModel.DataGridPlayTimeWidth);
            sUtil.Setting.MainWindowGridPlayCountWidth = converter.ConvertToString(ViewModel.DataGridPlayCountWidth);

            // The playlist is kept only for local-file and streaming lists, and only when
            // IsSavePlaylist is on. Every other case, CD audio included, clears Items and
            // SelectedTrackNo in the else branch.
            if ((ViewModel.PlayMode == MainWindowViewModel.PlayListMode.MUSIC_FILE ||
                ViewModel.PlayMode == MainWindowViewModel.PlayListMode.MP3_STTREAMING) &&
                    sUtil.Setting.IsSavePlaylist) {

                // Path.GetDirectoryName returns null for a root or null path. In that case the
                // list is not copied, and Items keeps its previous value.
                if (Path.GetDirectoryName(SettingUtil<SettingModel>.SavePath) != null) {
                    try {
                        // The spread builds a new list from the model's items, so later additions
                        // to or removals from the playlist do not change what was stored.
                        PlayListModel model = PlayListRW.GetPlayListItem(PlayList);
                        if (model.Items != null) {
                            sUtil.Setting.Items = [.. model.Items];
                        }
                    } catch (LightException ex) {
                        CustomMessageOkDialog dialog = new(DialogUtil.MessageKind.Error, ex.Message);
                        await RaiseShowDaialogEvent(dialog);
                    }
                }
                // The selected track number is stored only when it does not exceed the saved item
                // count. For example, with 5 items, TrackNo 5 is kept and TrackNo 6 becomes null.
                if (ViewModel.SelectedItem != null &&
                        sUtil.Setting.Items != null && sUtil.Setting.Items.Count >= ViewModel.SelectedItem.TrackNo) {
                    sUtil.Setting.SelectedTrackNo = ViewModel.SelectedItem.TrackNo;
                } else {
                    sUtil.Setting.SelectedTrackNo = null;
                }
            } else {
                // 保存しない場合やライブラリ系はクリアしておく
                sUtil.Setting.Items = null;
                sUtil.Setting.SelectedTrackNo = null;
            }

            // SaveSetting is called once, after all fields above are set, so every value is
            // written in one save.
            sUtil.SaveSetting();
        }

        /// <summary>ファイルを開くコマンド</summary>
        /// <param name="param">ドロップダウンメニュー時のパラメータ</param>
        public async Task FileOpenCommand(object param) {
            // The dialog filters by Define.READ_DIALOG_EXTENTIONS and starts at the MyComputer
            // special folder; its title and filter name come from message IDs.
            FileOpenDialog dialog = new(XmlMessageUtil.GetMessageAsAid(MAINWINDOW_CONTROLLER_FILESELECT), XmlMessageUtil.GetMessageAsAid(MAINWINDOW_CONTROLLER_AUDIOFILE), Define.READ_DIALOG_EXTENTIONS, 
                    Environment.GetFolderPath(Environment.SpecialFolder.MyComputer));
            bool? dialogRet = await RaiseShowDaialogEvent(dialog);

            // A null or false result, as when the dialog is cancelled, adds nothing.
            if (dialogRet == true) {
                List<string> addList = dialog.GetSelectItems<string>();
                foreach (string item in addList) {
                    // Only paths that still exist are added to the history, but every selected
                    // path is passed to the playlist call.
                    if (File.Exists(item) && _histories != null) {
                        _histories.Add(new HistoryModel() {
                            HistoryType = ModelType.Local,
                            LocationPath = item,
                            Title = System.IO.Path.GetFileName(item),
                            EntryDate = DateTime.Now
                        });
                    }
                }

                // The dropdown parameter is passed on unchanged, so the "Clear" menu entry reaches
                // AddFilePlayList as CLEAR_OPTION.
                await MainWindowUtil.AddFilePlayList(addList, ViewModel, this, param, _player);
                HistoryUtil.SetHistoris(ViewModel, _histories);
            }
        }

        /// <summary>ファイルを開くコマンド実行可能判定</summary>
        /// <param name="param">ドロップダウンメニュー時のパラメータ</param>
        /// <returns>コマンド実行可能ならtrue,不可ならfase</returns>
        public bool FileOpenCommandCanExecute(object param) {
            // The "Clear" dropdown entry is always enabled, even in CD or streaming mode, where
            // adding files is otherwise disabled.
            if (param is string str) {
                if (CLEAR_OPTION.Equals(str)) {
                    return true;
                }
            }
            if (ViewModel.PlayMode == MainWindowViewModel.PlayListMode.CD_Audio ||
                    ViewModel.PlayMode == MainWindowViewModel.PlayListMode.MP3_STTREAMING) {
                return false;
            }
            return true;
        }

        /// <summary>スライダーマウスキャプチャコマンド</summary>
        public void SliderGetCaptureCommand() {
            ViewModel.IsSliderGetCapture = true;
        }

        /// <summary>スライダーマウスキャプチャ解放コマンド</summary>
        public void SliderLostCaptureCommand() {
            ViewModel.IsSliderGetCapture = false;
        }

        /// <summary>スライダー値変更コマンド</summary>
        public void SliderValueChangedCommand(object o) {
            // The argument is cast without a check, so the binding must pass
            // RoutedPropertyChangedEventArgs<double>. The new value is floored before conversion:
            // 12.9 becomes position 12, and -0.5 becomes -1.
            RoutedPropertyChangedEventArgs<double> e = (RoutedPropertyChangedEventArgs<double>)o;
            _player?.SetPostion((long)Math.Floor(e.NewValue));
        }

        /// <summary>音量スライダーマウスキャプチャコマンド</summary>
        public void VolumeGetCaptureCommand() {
            ViewModel.IsVolumeGetCapture = true;
        }

        /// <summary>音量スライダーマウスキャプチャ解放コマンド</summary>
        public void VolumeLostCaptureCommand() {
            // The volume is stored in the settings object only when the drag ends. It reaches the
            // file later, when SaveSetting runs, for example on close.
            ViewModel.IsVolumeGetCapture = false;
            SettingUtil<SettingModel> sUtil = SettingUtil<SettingModel>.GetInstance();
            sUtil.Setting.Volume = ViewModel.VolumeValue;
        }

        /// <summary>音量スライダー値変更コマンド</summary>
        public async Task VolumeValueChangedCommand() {
            try {
                // A LightException from the player is shown as an error dialog instead of being
                // thrown to the binding.
                _player?.SetVolumeValue(ViewModel.VolumeValue);
            } catch (LightException ex) {
                CustomMessageOkDialog dialog = new(DialogUtil.MessageKind.Error, ex.Message);
                await RaiseShowDaialogEvent(dialog);
            }
        }

        /// <summary>音量変更コマンド</summary>
        /// <param name="o">音量値の文字列</param>
        public async Task VolumeChangeCommand(object o) {
            // The parameter is cast to string and parsed. A value that does not parse is ignored,
            // and no dialog appears.
            if (double.TryParse((string)o, out double volume)) {
                try {
                    _player?.SetVolumeValue(volume);
                    // The setting is updated only after SetVolumeValue returns, so a failed change
                    // leaves the stored volume untouched.
                    SettingUtil<SettingModel>.GetInstance().Setting.Volume = volume;
                } catch (LightException ex) {
                    CustomMessageOkDialog dialog = new(DialogUtil.MessageKind.Error, ex.Message);
                    await RaiseShowDaialogEvent(dialog);
                }
            }
        }

        /// <summary>音量変更コマンド判定</summary>
        public bool VolumeChangeCommandCanExecute(object o) {
            // Volume presets are disabled while muted, so the muted value of 0 cannot be
            // overwritten without unmuting.
            return !ViewModel.IsMute;
        }

        /// <summary>プレイリスト選択変更コマンド</summary>
        public async Task PlayListSelectedChangedCommand() {
            // The favorite indicator is recomputed on every selection change; a selection that is
            // not a play item always clears it.
            if (ViewModel.SelectedItem is AbstractPlayItem item) {
                ViewModel.FavoriteEntried = FavoriteUtil.CheckEntriedFavoriteList(item);
            } else {
                ViewModel.FavoriteEntried = false;
            }
            if (_player != null) {
                try {
                    // Any exception from Change is shown as a dialog. The finally block always
                    // clears _workingPlayCommand, which re-enables PlayCommandCanExecute.
                    await _player.Change();
                } catch (Exception ex) {
                    CustomMessageOkDialog dialog = new(DialogUtil.MessageKind.Error, ex.Message);
                    await RaiseShowDaialogEvent(dialog);
                } finally {
                    _workingPlayCommand = false;
                }
            }
        }

        /// <summary>再生コマンド</summary>
        public async Task PlayCommand() {
            if (_player != null) {
                try {
                    // The flag is set before ViewModel.CommandExecuteCheck, so any re-evaluation
                    // of PlayCommandCanExecute it triggers sees the flag and returns false while
                    // PlayList is awaited.
                    _workingPlayCommand = true;
                    ViewModel.CommandExecuteCheck();
                    await _player.PlayList(false);
                } catch (Exception ex) {
                    // The inner exception's message is preferred when one exists, so a wrapped
                    // failure shows its underlying cause.
                    string message = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                    CustomMessageOkDialog ok = new(DialogUtil.MessageKind.Error, message);
                    await RaiseShowDaialogEvent(ok);
                } finally {
                    _workingPlayCommand = false;
                }
            }
        }

        /// <summary>再生コマンド実行可否判定</summary>
        public bool PlayCommandCanExecute() {
            // While a play request is in progress the command is disabled, whatever the playlist
            // or the selection.
            if (_workingPlayCommand) {
                return false;
            }
            // Play requires a non-empty playlist, a state other than Playing, and a selected play
            // item. Selecting an effect row therefore disables Play.
            if (PlayList != null && PlayList.Items != null && PlayList.Items.Count > 0 &&
                    ViewModel.PlayState != AudioPlayer.PlayState.Playing) {

                if (ViewModel.SelectedItem != null && ViewModel.SelectedItem is AbstractPlayItem) {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>一時停止コマンド</summary>
        public void PauseCommand() {
            _player?.PlayPause();
        }

        /// <summary>一時停止コマンド実行可否判定</summary>
        public bool PauseCommandCanExecute() {
            // Pause is offered only for non-streaming lists that are playing or paused; an empty
            // playlist always disables it.
            if (PlayList != null && PlayList.Items != null && PlayList.Items.Count > 0) {
                return ViewModel.PlayMode != MainWindowViewModel.PlayListMode.MP3_STTREAMING &&
                        ViewModel.PlayState != AudioPlayer.PlayState.Stopped;
            }
            return false;
        }

        /// <summary>次のトラックコマンド</summary>
        public void NextCommand() {
            _player?.Next();
        }

        /// <summary>次のトラックコマンド実行可否判定</summary>
        public bool NextCommandCanExecute() {
            // Next is enabled only when PlayListUtil finds a following track for the current
            // selection; with no selection it is disabled.
            if (ViewModel.SelectedItem != null) {
                return PlayListUtil.GetNextMusic(this, ViewModel.SelectedItem) != null;
            }
            return false;
        }

        /// <summary>前のトラックコマンド</summary>
        public void PreviousCommand() {
            _player?.Previous();
        }

        /// <summary>前のトラックコマンド実行可否判定</summary>
        public bool PreviousCommandCanExecute() {
            if (ViewModel.SelectedItem != null) {
                return PlayListUtil.GetPreviousMusic(this, ViewModel.SelectedItem) != null;
            }
            return false;
        }

        /// <summary>停止コマンド</summary>
        public void StopCommand() {
            // The flag is cleared after the check call, so a Play request interrupted by Stop does
            // not leave Play disabled.
            _player?.Stop();
            ViewModel.CommandExecuteCheck();
            _workingPlayCommand = false;
        }

        /// <summary>停止コマンド実行可否判定</summary>
        public bool StopCommandCanExecute() {
            // Stop is enabled for a non-empty playlist in any state except Stopped.
            if (PlayList != null && PlayList.Items != null && PlayList.Items.Count > 0)
                return ViewModel.PlayState != AudioPlayer.PlayState.Stopped;
            return false;
        }

        /// <summary>再生終了コマンド</summary>
        public async Task EjectCommand() {
            // Playback is stopped and the list cleared before the drive is ejected, so nothing
            // remains pointing at the removed disc. An eject error is shown as a dialog.
            _player?.Stop();
            PlayListUtil.PlayListClear(this, ViewModel, false);
            try {
                _player?.Eject();
            } catch (LightException ex) {
                CustomMessageOkDialog dialog = new(DialogUtil.MessageKind.Error, ex.Message);
                await RaiseShowDaialogEvent(dialog);
            }
        }

        /// <summary>再生終了コマンド実行可否判定</summary>
        public bool EjectCommandCanExecute() {
            // Eject depends only on a CD drive having been chosen, not on the current play mode.
            return ViewModel.SelectedCdDrive != null;
        }

        /// <summary>項目削除コマンド</summary>
        public void RemoveItemCommand() {
            AbstractItem? item = ViewModel.SelectedItem;
            if (item != null) {
                PlayListUtil.RemoveItem(this, ViewModel, item);
            }
        }

        /// <summary>項目削除コマンド実行可否判定</summary>
        public bool RemoveItemCommandCanExecute() {
            // 通常再生ファイルへの処理
            if (ViewModel.SelectedItem is PlayFileItem) {
                // Play-file rows and effect rows can be removed; any other selection, including
                // none, disables the command.
                return true;
            }

            // エフェクト系編集時の処理
            if (ViewModel.SelectedItem is AbstractEffectItem) {
                return true;
            }
            return false;
        }

        /// <summary>上へ移動コマンド</summary>
        public void MoveUpCommand() {
            // A play item trades track numbers with the previous track. An effect row instead
            // swaps EffectNo with the previous effect, so the two kinds are reordered separately.
            if (ViewModel.SelectedItem is AbstractPlayItem playItem) {
                AbstractPlayItem? changeItem = PlayListUtil.GetPreviousMusic(this, playItem);
                // 上コマンドは前トラックと入れ替え
                if (changeItem != null) {
                    PlayListUtil.ChangeTrackNo(this, playItem, changeItem);
                }
            } else if (ViewModel.SelectedItem is AbstractEffectItem effectItem) {
                // エフェクト移動時の処理
                AbstractEffectItem? changeItem = PlayListUtil.GetPreviousEffect(this, effectItem);
                // The tuple swap exchanges the two numbers in one step: effects numbered 3 and 2
                // become 2 and 3.
                if (changeItem != null) {
                    (changeItem.EffectNo, effectItem.EffectNo) = (effectItem.EffectNo, changeItem.EffectNo);
                }
            }
            // ManualKanriNo runs after either kind of swap. Because the view is sorted live on
            // KanriNo, the rows show whatever order those values end up in.
            PlayList?.ManualKanriNo();
        }

        /// <summary>上へ移動コマンド実行可否判定</summary>
        public bool MoveUpCommandCanExecute() {

            // In normal mode the command needs a previous neighbour. When IsCompactMode is null it
            // is allowed without that check, and compact mode (true) always disables it.
            if (ViewModel.SelectedItem is PlayFileItem playItem) {
                if ((PlayListUtil.GetPreviousMusic(this, playItem) != null && ViewModel.IsCompactMode == false) ||
                        ViewModel.IsCompactMode == null) {
                    return true;
                }
                return false;
            }
            if (ViewModel.SelectedItem is AbstractEffectItem effectItem) {
                if ((PlayListUtil.GetPreviousEffect(this, effectItem) != null && ViewModel.IsCompactMode == false) ||
                        ViewModel.IsCompactMode == null) {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>下へ移動コマンド</summary>
        public void MoveDownCommand() {
            if (ViewModel.SelectedItem is AbstractPlayItem playItem) {
                // 下コマンドは次トラックと入れ替え
                AbstractPlayItem? changeItem = PlayListUtil.GetNextMusic(this, playItem);
                // A play item swaps track numbers with the next track; when there is none, nothing
                // changes, but ManualKanriNo still runs below.
                if (changeItem != null) {
                    PlayListUtil.ChangeTrackNo(this, playItem, changeItem);
                }
            } else if (ViewModel.SelectedItem is AbstractEffectItem effectItem) {
                // エフェクト移動時の処理
                AbstractEffectItem? changeItem = PlayListUtil.GetNextEffect(this, effectItem);
                // Effect rows swap EffectNo with the following effect using the same tuple
                // exchange as MoveUpCommand.
                if (changeItem != null) {
                    (changeItem.EffectNo, effectItem.EffectNo) = (effectItem.EffectNo, changeItem.EffectNo);

                }
            }
            // As in MoveUpCommand, the displayed order comes from the KanriNo values left after
            // this call.
            PlayList?.ManualKanriNo();
        }

        /// <summary>下へ移動コマンド実行可否判定</summary>
        public bool MoveDownCommandCanExecute() {
            // The same rules as MoveUpCommandCanExecute apply, checked against the next neighbour
            // instead of the previous one.
            if (ViewModel.SelectedItem is PlayFileItem playItem) {
                if ((PlayListUtil.GetNextMusic(this, playItem) != null && ViewModel.IsCompactMode == false) ||
                        ViewModel.IsCompactMode == null) {
                    return true;
                }
                return false;
            }
            if (ViewModel.SelectedItem is AbstractEffectItem effectItem) {
                if ((PlayListUtil.GetNextEffect(this, effectItem) != null && ViewModel.IsCompactMode == false) ||
                        ViewModel.IsCompactMode == null) {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>一時停止エフェクトコマンド</summary>
        public void PauseEffectCommand() {
            // 再生中なら一時停止する。エフェクトを入れた時に音が出ている状態だと編集できないため
            if (ViewModel.PlayState == AudioPlayer.PlayState.Playing) {
                // PlayPause runs only while Playing, so an already paused or stopped player is not
                // restarted.
                _player?.PlayPause();
            }

            // 一時停止エフェクトオブジェクトを作る
            EffectPauseItem item = new();
            // The effect starts at the current position with an initial value of 0. The flag is
            // true here and false in EditItemInfoCommand, where an existing effect is reopened.
            PlayListUtil.SetPauseEffect(this, ViewModel, item, ViewModel.CurrentTick, 0, true);
            // The new effect is added only if Artist is non-empty after the setup call; otherwise
            // the playlist is left unchanged.
            if (PlayList != null && PlayList.Items != null && !string.IsNullOrEmpty(item.Artist)) {
                PlayList.Items.Add(item);
            }
        }

        /// <summary>一時停止エフェクトコマンド実行可否判定</summary>
        public bool PauseEffectCommandCanExecute() {
            // Effects can be inserted only while a play item is selected and the list is not a
            // stream.
            if (ViewModel.SelectedItem is AbstractPlayItem) {
                return ViewModel.PlayMode != MainWindowViewModel.PlayListMode.MP3_STTREAMING;
            }

            return false;
        }

        /// <summary>飛び越しエフェクトコマンド</summary>
        public void JumpEffectCommand() {
            // 再生中なら一時停止する。エフェクトを入れた時に音が出ている状態だと編集できないため
            if (ViewModel.PlayState == AudioPlayer.PlayState.Playing) {
                _player?.PlayPause();
            }

            EffectJumpItem item = new();
            // The jump effect is created at the current position with an initial jump time of 0;
            // the Artist check below decides whether it is kept.
            PlayListUtil.SetJumpEffect(this, ViewModel, item, ViewModel.CurrentTick, 0, true);
            if (PlayList != null && PlayList.Items != null && !string.IsNullOrEmpty(item.Artist)) {
                PlayList.Items.Add(item);
            }
        }

        /// <summary>飛び越しエフェクトコマンド実行可否判定</summary>
        public bool JumpEffectCommandCanExecute() {
            if (ViewModel.SelectedItem is AbstractPlayItem) {
                return ViewModel.PlayMode != MainWindowViewModel.PlayListMode.MP3_STTREAMING;
            }
            return false;
        }

        /// <summary>音量エフェクトコマンド</summary>
        public void VolumeEffectCommand() {
            // Without a player nothing happens, because the initial value is read from the player.
            if (_player != null) {
                // 再生中なら一時停止する。エフェクトを入れた時に音が出ている状態だと編集できないため
                if (ViewModel.PlayState == AudioPlayer.PlayState.Playing) {
                    _player.PlayPause();
                }

                EffectVolumeItem item = new();
                // The current player volume is the starting value, so the effect opens at the
                // volume that is currently playing.
                PlayListUtil.SetVolumeEffect(this, ViewModel, item, ViewModel.CurrentTick,
                        _player.GetVolume(), true);
                if (PlayList != null && PlayList.Items != null && !string.IsNullOrEmpty(item.Artist)) {
                    PlayList.Items.Add(item);
                }
            }
        }

        /// <summary>音量エフェクトコマンド実行可否判定</summary>
        public bool VolumeEffectCommandCanExecute() {
            // The same rule as the other effect commands: a play item must be selected, and
            // streaming lists are excluded.
            if (ViewModel.SelectedItem is AbstractPlayItem) {
                return ViewModel.PlayMode != MainWindowViewModel.PlayListMode.MP3_STTREAMING;
            }
            return false;
        }

        /// <summary>ミュートコマンド</summary>
        public void MuteChangeCommand() {
            SettingUtil<SettingModel> sUtil = SettingUtil<SettingModel>.GetInstance();
            // Muting saves the current level and sets both the setting and the slider to 0. For
            // example, at volume 40, MuteBeforeVolume becomes 40 and Volume becomes 0.
            if (!ViewModel.IsMute) {
                // 現在ミュートOFF
                sUtil.Setting.MuteBeforeVolume = ViewModel.VolumeValue;
                sUtil.Setting.Volume = 0;
                sUtil.Setting.IsMute = true;
                ViewModel.VolumeValue = 0;
            } else {
                // 現在ミュートON
                if (sUtil.Setting.MuteBeforeVolume is not null) {
                    // Unmuting restores the saved level, so volume 40 returns to 40. If no level
                    // was saved, the volume stays where it is; the saved level is then cleared.
                    sUtil.Setting.Volume = sUtil.Setting.MuteBeforeVolume.Value;
                    ViewModel.VolumeValue = sUtil.Setting.MuteBeforeVolume.Value;
                }
                sUtil.Setting.IsMute = false;
                sUtil.Setting.MuteBeforeVolume = null;
            }
            // The flag is toggled after both branches and saved immediately, unlike the slider
            // drag, which does not save.
            ViewModel.IsMute = !ViewModel.IsMute;
            sUtil.SaveSetting();
        }

        /// <summary>ミュートコマンド実行可否判定</summary>
        public bool MuteChangeCommandCanExecute() {
            // Muting is disabled only while playing through ASIO or DirectSound; in every other
            // state or device it is allowed.
            InternalDataService service = InternalDataService.GetInstance();

            // ASIOとDirectSoundは再生中にボリュームを変更できない
            if (ViewModel.PlayState == AudioPlayer.PlayState.Playing &&
                    service.DataModel.CurrentDevice != null &&
                        (service.DataModel.CurrentDevice == InternalDataModel.PlayDevice.ASIO ||
                            service.DataModel.CurrentDevice == InternalDataModel.PlayDevice.DirectSound)) {
                return false;
            }

            return true;
        }

        /// <summary>バランスエフェクトコマンド</summary>
        public void BalanceEffectCommand() {
            // 再生中なら一時停止する。エフェクトを入れた時に音が出ている状態だと編集できないため
            if (ViewModel.PlayState == AudioPlayer.PlayState.Playing) {
                // Playback is paused first, then a balance effect with a starting pan of 0 is
                // created at the current position.
                _player?.PlayPause();
            }

            EffectBalanceItem item = new();
            PlayListUtil.SetBalanceEffect(this, ViewModel, item, ViewModel.CurrentTick, 0, true);
            if (PlayList != null && PlayList.Items != null && !string.IsNullOrEmpty(item.Artist)) {
                PlayList.Items.Add(item);
            }
        }

        /// <summary>バランスエフェクトコマンド実行可否判定</summary>
        public bool BalanceEffectCommandCanExecute() {
            if (ViewModel.SelectedItem is AbstractPlayItem) {
                return ViewModel.PlayMode != MainWindowViewModel.PlayListMode.MP3_STTREAMING;
            }
            return false;
        }

        /// <summary>イコライザーエフェクトコマンド</summary>
        public void EqualizerEffectCommand() {
            // 再生中なら一時停止する。エフェクトを入れた時に音が出ている状態だと編集できないため
            if (ViewModel.PlayState == AudioPlayer.PlayState.Playing) {
                _player?.PlayPause();
            }

            // エフェクトイコライザの生成は初期化と同義
            EffectEqualizerItem item = new();
            // A new EqualizerBandModel is the starting band set for the effect; the item is added
            // only if the setup call fills Artist.
            EqualizerBandModel model = new();
            PlayListUtil.SetEqualizerEffect(this, ViewModel, item, ViewModel.CurrentTick, model, true);
            if (PlayList != null && PlayList.Items != null && !string.IsNullOrEmpty(item.Artist)) {
                PlayList.Items.Add(item);
            }
        }

        /// <summary>イコライザーエフェクトコマンド実行可否判定</summary>
        public bool EqualizerEffectCommandCanExecute() {
            // Equalizer effects follow the same enabling rule as the other effects.
            if (ViewModel.SelectedItem is AbstractPlayItem) {
                return ViewModel.PlayMode != MainWindowViewModel.PlayListMode.MP3_STTREAMING;
            }
            return false;
        }

        /// <summary>リピートトラックコマンド</summary>
        public void RepeatTrackCommand() {
            // Repeat simply toggles; RepeatTrackCommandCanExecute disables it for streaming lists.
            ViewModel.IsRepeatTrack = !ViewModel.IsRepeatTrack;
        }

        /// <summary>リピートトラックコマンド判定</summary>
        public bool RepeatTrackCommandCanExecute() {
            return ViewModel.PlayMode != MainWindowViewModel.PlayListMode.MP3_STTREAMING;
        }

        /// <summary>シャッフルコマンド</summary>
        public void ShuffleTrackCommand() {
            // Turning shuffle on resets the shuffle played state through
            // SetShufflePlayedInitialize; turning it off leaves that state as it is.
            ViewModel.IsShuffleTrack = !ViewModel.IsShuffleTrack;
            if (ViewModel.IsShuffleTrack) {
                PlayList?.SetShufflePlayedInitialize();
            }
        }

        /// <summary>シャッフルコマンド実行可否</summary>
        public bool ShuffleTrackCommandCanExecute() {
            return ViewModel.PlayMode != MainWindowViewModel.PlayListMode.MP3_STTREAMING;
        }

        /// <summary>編集コマンド</summary>
        public void EditItemInfoCommand() {
            // 再生中なら一時停止する。編集時に音が出ている状態だと編集できないため
            if (ViewModel.PlayState == AudioPlayer.PlayState.Playing) {
                // Playback is paused before any edit dialog opens, as with inserting effects.
                _player?.PlayPause();
            }
            // Effect rows reopen their own editor with the stored position and value and the flag
            // false. Any other selected row opens MusicInfoWindow instead.
            if (ViewModel.SelectedItem is AbstractEffectItem) {
                // 一時停止
                if (ViewModel.SelectedItem is EffectPauseItem pauseItem) {
                    PlayListUtil.SetPauseEffect(this, ViewModel, pauseItem, pauseItem.EffectPosition, pauseItem.PauseTime, false);
                } else if (ViewModel.SelectedItem is EffectBalanceItem balanceItem) {
                    PlayListUtil.SetBalanceEffect(this, ViewModel, balanceItem, balanceItem.EffectPosition, balanceItem.Pan, false);
                } else if (ViewModel.SelectedItem is EffectVolumeItem volumeItem) {
                    PlayListUtil.SetVolumeEffect(this, ViewModel, volumeItem, volumeItem.EffectPosition, volumeItem.Volume, false);
                } else if (ViewModel.SelectedItem is EffectEqualizerItem equalizerItem) {
                    // An equalizer effect without an Equalizer model is not reopened.
                    if (equalizerItem.Equalizer != null) {
                        PlayListUtil.SetEqualizerEffect(this, ViewModel, equalizerItem, equalizerItem.EffectPosition, equalizerItem.Equalizer, false);
                    }
                } else if (ViewModel.SelectedItem is EffectJumpItem jumpItem) {
                    PlayListUtil.SetJumpEffect(this, ViewModel, jumpItem, jumpItem.EffectPosition, jumpItem.JumpTime, false);
                }
            } else if (ViewModel.SelectedItem != null) {
                // Only when the window returns a view model with IsOk set are artist and title
                // copied back; a cancel leaves the item unchanged.
                MusicInfoWindowViewModel? vm = (MusicInfoWindowViewModel?)RaiseShowWindowEvent(
                        typeof(MusicInfoWindow), ViewModel.SelectedItem, true, true);
                if (vm is not null && vm.IsOk) {
                    ViewModel.SelectedItem.Artist = vm.Artist;
                    ViewModel.SelectedItem.Title = vm.Title;
                    // The displayed title is rebuilt from the new values even if the edited row is
                    // not the one playing.
                    ViewModel.PlayingTitle = MusicPlayer.CreateTitle(vm.Artist, vm.Title);
                }
            }
        }

        /// <summary>編集コマンド実行可否判定</summary>
        public bool EditItemInfoCommandCanExecute() {
            // Edit is allowed for any selected row in every mode except streaming.
            return ViewModel.SelectedItem != null && ViewModel.PlayMode != MainWindowViewModel.PlayListMode.MP3_STTREAMING;
        }

        /// <summary>CDドライブ選択コマンド</summary>
        public async Task CdDriveSelectCommand() {
            if (_player != null) {
                // Nothing changes unless the CD window is confirmed. On confirmation, playback
                // stops, the list is cleared and the mode switches to CD audio before the drive is
                // read.
                CdWindowsViewModel? vm = (CdWindowsViewModel?)RaiseShowWindowEvent(typeof(CdWindow),
                            null, true, true);
                if (vm != null && vm.IsOk) {
                    _player.Stop();
                    PlayListUtil.PlayListClear(this, ViewModel, false);
                    if (ViewModel.PlayMode != MainWindowViewModel.PlayListMode.CD_Audio) {
                        ViewModel.PlayMode = MainWindowViewModel.PlayListMode.CD_Audio;
                    }
                    ViewModel.SelectedCdDrive = vm.SelectedCdDrive;
                    // Tracks are loaded immediately only when the chosen drive holds audio tracks;
                    // otherwise the list stays empty until a disc is inserted.
                    if (vm.SelectedCdDrive != null && ReadAudioCD.HasAudioTrack(vm.SelectedCdDrive.DriveLetter)) {
                        _reader?.AudioCdReader();
                    }
                    // Any previous monitor is stopped before a new one is created, so two monitors
                    // do not drive the same list.
                    _cdDriveChk?.Running = false;
                    _cdDriveChk = new();
                    if (vm.SelectedCdDrive != null) {
                        // The callback reloads the tracks when it receives true and the disc has
                        // audio. On any other value it stops playback and empties the list, so a
                        // removed disc leaves no stale tracks.
                        await _cdDriveChk.CheckInject(vm.SelectedCdDrive.DriveName, (value) => {
                            if (value == true) {
                                if (vm.SelectedCdDrive != null && ReadAudioCD.HasAudioTrack(vm.SelectedCdDrive.DriveLetter)) {
                                    _reader?.AudioCdReader();
                                }
                            } else {
                                if (_player != null) {
                                    _player.Stop();
                                    PlayListUtil.PlayListClear(this, ViewModel, false);
                                }
                            }
                        });
                    }
                }
            }
        }

        /// <summary>stpx保存コマンド</summary>
        public async Task SaveStpxCommand() {
            // Saving as stpx is handed to the reader; it is enabled only for local-file lists.
            if (_reader != null) {
                await _reader.SaveStpx();
            }
        }

        /// <summary>stpx保存コマンド判定</summary>
        public bool SaveStpxCommandCanExecute() {
            return ViewModel.PlayMode == MainWindowViewModel.PlayListMode.MUSIC_FILE;
        }

        /// <summary>m3u8保存コマンド</summary>
        public async Task SaveM3u8Command() {
            // m3u8 export works the same way and has the same local-file restriction.
            if (_reader != null) {
                await _reader.SaveM3u8();
            }
        }

        /// <summary>m3u8保存コマンド判定</summary>
        public bool SaveM3u8CommandCanExecute() {
            return ViewModel.PlayMode == MainWindowViewModel.PlayListMode.MUSIC_FILE;
        }

        /// <summary>再生リストクリアコマンド</summary>
        public async Task PlayListClearCommand() {
            // The list is cleared only after a Yes; a No or a closed dialog changes nothing.
            // Clearing passes true, whereas eject and CD selection pass false.
            if (_player != null) {
                CustomMessageYesNoDialog dialog = new(DialogUtil.MessageKind.Question,
                        XmlMessageUtil.GetMessageAsAid(MAINWINDOW_CONTROLLER_CLEAR_YESNO));
                bool? dialogRet = await RaiseShowDaialogEvent(dialog);
                if (dialogRet != null && dialogRet == true) {
                    _player.Stop();

                    PlayListUtil.PlayListClear(this, ViewModel, true);
                    CustomMessageOkDialog ok = new(DialogUtil.MessageKind.Information,
                            XmlMessageUtil.GetMessageAsAid(MAINWINDOW_CONTROLLER_CLEARED));
                    await RaiseShowDaialogEvent(ok);
                }
            }
        }

        /// <summary>再生リストクリアコマンド判定</summary>
        public bool PlayListClearCommandCanExecute() {
            // Clearing is offered whenever the playlist has at least one row, in any play mode.
            return PlayList != null && PlayList.Items != null && PlayList.Items.Count > 0;
        }

        /// <summary>環境設定コマンド</summary>
        public void SettingCommand() {
            // After the settings window closes, colors and play-count visibility are reapplied
            // whether or not it was confirmed.
            SettingWindowViewModel? vm = (SettingWindowViewModel?)RaiseShowWindowEvent(typeof(SettingWindow), null, true, true);
            ColorChangeUtil.ColorService(ViewModel);
            if (SettingUtil<SettingModel>.GetInstance().Setting.IsEnablePlayCount == true) {
                ViewModel.PlayCountVisibility = Visibility.Visible;
            } else {
                ViewModel.PlayCountVisibility = Visibility.Collapsed;
            }

            // 再生回数がクリアされた場合は一覧の表示もリセットする
            if (PlayList != null && PlayList.Items != null && vm is not null && vm.IsExecutedClear == true) {
                // When counts were cleared in the settings window, each displayed count is reset
                // to 0. Rows whose count is null stay null.
                foreach (AbstractItem item in PlayList.Items) {
                    if (item.PlayCount is not null) {
                        item.PlayCount = 0;
                    }
                }
            }
        }

        /// <summary>オンラインヘルプコマンド</summary>
        public static void OnlineHelpCommand() {
            // UseShellExecute is needed so that the URL opens with the system's default handler
            // instead of being started as an executable.
            ProcessStartInfo info = new(URL_ONLINE_HELP) {
                UseShellExecute = true
            };
            Process.Start(info);
        }

        /// <summary>このアプリケーションについてコマンド</summary>
        public void AboutCommand() {
            // The about window's result is not used.
            _ = RaiseShowWindowEvent(typeof(AboutWindow), null, true, true);
        }

        /// <summary>ラジオブラウザーを開くコマンド</summary>
        public async Task RadioBrowserCommand() {
            // Only a RadioBrowserViewModel confirmed with IsOk leads to any change.
            AbstractViewModel? vm = RaiseShowWindowEvent(typeof(RadioBrowserWindow), null, true, true);

            if (vm is RadioBrowserViewModel radio) {
                if (radio.IsOk) {
                    // 国リスト更新
                    SettingUtil<SettingModel> sUtil = SettingUtil<SettingModel>.GetInstance();
                    // The country list and the last chosen country are saved before the station is
                    // handled. The country value is kept only when it is non-empty.
                    sUtil.Setting.SaveCountry = radio.Countries;
                    if (radio.SelectedCountryItem != null &&
                            !string.IsNullOrEmpty(radio.SelectedCountryItem.Value)) {

                        sUtil.Setting.LastSelectedCountryValue = radio.SelectedCountryItem.Value;
                    }
                    // SaveSetting runs on a thread-pool task and is awaited, so the calling thread
                    // is not blocked while the file is written.
                    await Task.Run(() => {
                        sUtil.SaveSetting();
                    });

                    // A station is added only when it has both a URL and a non-empty name.
                    if (_reader != null && radio.SelectedStation != null &&
                            radio.SelectedStation.Url != null &&
                            !string.IsNullOrEmpty(radio.SelectedStation.Name)) {

                        string path = radio.SelectedStation.Url.ToString();
                        string title = radio.SelectedStation.Name;
                        string codec = radio.SelectedStation.Codec;
                        string? faviconUrl = null;
                        if (radio.SelectedStation.FaviconUrl != null) {
                            faviconUrl = radio.SelectedStation.FaviconUrl.ToString();
                        }

                        // A codec of "mp3" in any letter case marks the history entry as
                        // Internet_MP3; every other codec, or none, gives Internet_Other.
                        ModelType modelType = ModelType.Internet_Other;
                        if (!string.IsNullOrEmpty(codec) && "mp3".Equals(codec.ToLower())) {
                            modelType = ModelType.Internet_MP3;
                        }
                        _histories?.Add(new HistoryModel() {
                            Title = title,
                            LocationPath = path,
                            HistoryType = modelType,
                            EntryDate = DateTime.Now,
                            Codec = codec,
                            FaviconUrl = faviconUrl
                        });
                        // The station is added to the playlist with its title, codec and icon URL,
                        // and the history menu is rebuilt afterwards.
                        await MainWindowUtil.AddFilePlayList(path, title, codec, faviconUrl, ViewModel, this, _player);
                        HistoryUtil.SetHistoris(ViewModel, _histories);
                    }

                }
                
            }
        }

        /// <summary>タグ情報コマンド</summary>
        public async Task MusicTagViewCommand() {
            if (ViewModel.PlayItems != null && ViewModel.SelectedItem != null) {
                // The source collection is cast to ObservableCollection<AbstractItem> and the
                // selection to PlayFileItem, so the tag window receives the whole list and the
                // current file.
                SPlayer2.Model.WindowArg.TagsWindowArgs args = new() {
                    PlayItems = (ObservableCollection<AbstractItem>)ViewModel.PlayItems.SourceCollection,
                    CurrentItem = (PlayFileItem)ViewModel.SelectedItem
                };

                if (args.CurrentItem is not null) {
                    // ファイルが見つからない場合はキャンセル
                    string filePath = args.CurrentItem.GetPath();
                    // The tag window opens only for an existing file; a missing or empty path
                    // shows the file-not-found message instead.
                    if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath)) {
                        _ = RaiseShowWindowEvent(typeof(TagsWindow), args, true, true);
                    } else {
                        CustomMessageOkDialog dialog = new(DialogUtil.MessageKind.Error,
                                XmlMessageUtil.GetMessageAsAid(MAINWINDOW_CONTROLLER_PLAYFILENOTFOUND));
                        await RaiseShowDaialogEvent(dialog);
                    }
                }
            }
        }

        /// <summary>タグ情報コマンド判定</summary>
        public bool MusicTagViewCommandCanExecute() {
            // Tags are offered only in local-file mode with a play item selected.
            if (ViewModel.PlayMode == MainWindowViewModel.PlayListMode.MUSIC_FILE &&
                    ViewModel.PlayItems != null && ViewModel.SelectedItem != null) {

                return ViewModel.SelectedItem is AbstractPlayItem;
            }
            return false;
        }

        /// <summary>ドラッグオーバーイベント</summary>
        public static void PlayListDragOver(object o) {
            // Any argument other than DragEventArgs is ignored.
            if (o is not DragEventArgs e) {
                return;
            }
            // Only file drops are handled. Copy is shown when FileEntryUtil finds a supported file
            // among the dropped paths, None otherwise, and the event is marked handled either way.
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                if (FileEntryUtil.HasSupportedFiles((string[])e.Data.GetData(DataFormats.FileDrop))) {
                    e.Effects = DragDropEffects.Copy;
                } else {
                    e.Effects = DragDropEffects.None;
                }
                e.Handled = true;
            }
        }

        /// <summary>ドロップイベント</summary>
        public async Task PlayListDrop(object o) {
            // Non-drag arguments are ignored, as in PlayListDragOver.
            if (o is not DragEventArgs e) {
                return;
            }
            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                // The dropped paths are expanded by FileEntryUtil.GetFilesForPaths, and every
                // returned path goes to the history without an existence check.
                List<string> addList = FileEntryUtil.GetFilesForPaths((string[])e.Data.GetData(DataFormats.FileDrop));
                foreach (string item in addList) {
                    _histories?.Add(ModelType.Local, item, System.IO.Path.GetFileName(item), DateTime.Now);
                }

                // The files are added to the playlist before the history menu is rebuilt.
                await MainWindowUtil.AddFilePlayList(addList, ViewModel, this, _player);
                HistoryUtil.SetHistoris(ViewModel, _histories);
            }
        }

        /// <summary>タイトル文字サイズ変更コマンド</summary>
        /// <param name="o">object、TextBlock</param>
        public void TitleFontSizeChangedCommand(object o) {
            // Each size change shrinks the title font by at most 1 point when the text overflows.
            // Repeated size changes keep shrinking it, and WindowResizeCommand restores the full
            // size.
            if (o is not SizeChangedEventArgs e) {
                return;
            }
            // タイトルが枠からあふれるか確認
            TextBlock view = (TextBlock)e.OriginalSource;
            // The line layout of the TextBlock is read through ReflectionUtil using the property
            // names TextView, Lines, Count and LayoutBox.
            object txtView = ReflectionUtil.GetProperty(view, "TextView");
            System.Collections.IList lines = (System.Collections.IList)ReflectionUtil.GetProperty(txtView, "Lines");
            int lineCount = (int)ReflectionUtil.GetProperty(lines, "Count");
            // The bottom edge of the last laid-out line shows whether the text fits.
            object? last = lines[lineCount - 1];
            if (last is not null) {
                Rect rect = (Rect)ReflectionUtil.GetProperty(last, "LayoutBox");
                TextBlock source = (TextBlock)e.Source;

                // For example, with MaxHeight 60 and a last-line bottom of 70, a 24-point title
                // drops to 23.
                if (rect.BottomRight.Y > source.MaxHeight) {
                    // 本当はbindsできればいいんだが、サイズ変更前にすれ違うのでやめた
                    if (ViewModel.TitleFontSize > 1) {
                        // The font never goes below 1 point.
                        ViewModel.TitleFontSize -= 1;
                    }
                }
            }
        }

        /// <summary>ウィンドウリサイズコマンド</summary>
        public void WindowResizeCommand() {
            // 初期値へ戻す
            ViewModel.TitleFontSize = MAINWINDOW_TITLE_FONTSIZE;
        }

        /// <summary>イコライザーを開くコマンド</summary>
        public void MainEqualizerCommand() {
            // The dialog starts from the saved main equalizer and its enabled flag.
            SettingUtil<SettingModel> sUtil = SettingUtil<SettingModel>.GetInstance();
            SPlayer2.Model.EffectWindowArg.EqualizerEffectArgs args = new() {
                IsEnabledEqualizer = sUtil.Setting.IsEnabledEqualizer,
                Equalizer = sUtil.Setting.MainEqualizer
            };
            
            // 戻された時に使用するバックアップ
            EqualizerBandModel? backEq = _player?.GetEqualizer();

            // While the dialog is open, any equalizer change reported with EqualizerIF.Sender
            // replaces the backup, so a cancel restores that value instead of the one read before
            // opening.
            void OnEqualizerChanged(object? sender, SPlayer2.Model.EventArg.EqualizerChangedEventArgs e) {
                if (e.Setting == SPlayer2.Model.EventArg.EqualizerChangedEventArgs.EqualizerIF.Sender) {
                    backEq = e.NewValue;
                }
            }

            // The handler is attached to the AudioPlayer instance only around the window call and
            // detached right after it, so it cannot fire after this method returns.
            AudioPlayer player = AudioPlayer.GetInstance();
            player.EqualizerChanged += OnEqualizerChanged;

            MainEqualizerWindowViewModel? vm = (MainEqualizerWindowViewModel?)RaiseShowWindowEvent(typeof(MainEqualizerWindow),
                    args, true, true);

            player.EqualizerChanged -= OnEqualizerChanged;

            // On OK, all ten band values and the enabled flag are copied from the dialog and
            // saved. On cancel, the backup is reapplied to the player, if there is one.
            if (vm is not null && vm.IsOk) {
                sUtil.Setting.MainEqualizer = new() {
                    H12K = vm.H12K,
                    H14K = vm.H14K,
                    H16K = vm.H16K,
                    H1K = vm.H1K,
                    H3K = vm.H3K,
                    H6K = vm.H6K,
                    H70 = vm.H70,
                    H180 = vm.H180,
                    H320 = vm.H320,
                    H600 = vm.H600
                };
                sUtil.Setting.IsEnabledEqualizer = vm.IsEnabled;

                sUtil.SaveSetting();
            } else {
                if (backEq != null) {
                    _player?.SetEqualizer(backEq);
                }
            }
        }

        /// <summary>再生リスト表示領域変更コマンド</summary>
        public void PlayListSizeChangeCommand(SizeChangedEventArgs e) {
            // The list height is recorded only in normal mode, because
            // ChangeWindowSizeForCompactMode uses it as the amount to remove and restore; a null
            // mode records nothing.
            if (ViewModel.IsCompactMode != null) {
                if (ViewModel.IsCompactMode.Value == false && e.HeightChanged) {
                    // 高さを記憶しておく
                    _playListHeight = e.NewSize.Height;
                }
            }
        }

        /// <summary>コンパクトモード切り替えコマンド</summary>
        public void ChangeCompactModeCommand() {
            // Negating a nullable bool leaves null as null, so the resize below then takes the
            // normal-mode branch.
            ViewModel.IsCompactMode = !ViewModel.IsCompactMode;
            ChangeWindowSizeForCompactMode(false);
        }

        /// <summary>コンパクトモード切り替え判定</summary>
        public bool ChangeCompactModeCommandCanExecute() {
            // 最大化は切り替え不可
            return ViewModel.WindowState != WindowState.Maximized;
        }

        /// <summary>コンパクトモードに合わせてウィンドウのサイズを変更する</summary>
        private void ChangeWindowSizeForCompactMode(bool isInitialize) {
            // Compact mode removes the recorded list height from the window and fixes the height.
            // Leaving compact mode adds it back. For example, a 600-pixel window with a 300-pixel
            // list becomes 300 and returns to 600.
            SettingUtil<SettingModel> sUtil = SettingUtil<SettingModel>.GetInstance();

            if (ViewModel.IsCompactMode == true) {
                // The minimum height drops by the same list height, so the reduced window still
                // satisfies its minimum.
                ViewModel.WindowMinHeight = MainWindowViewModel.STANDARD_MODE_MIN_HEIGHT - _playListHeight;
                ViewModel.WindowHeight -= _playListHeight;
                ViewModel.WindowMaxHeight = ViewModel.WindowHeight;

                // The width before compacting is saved only when a user switches modes, not during
                // startup restore, so the backup from a previous session is kept.
                if (!isInitialize) {
                    sUtil.Setting.WindowBakWidth = ViewModel.WindowWidth;
                    sUtil.SaveSetting();
                }
                // Compact mode limits the width to 500 and disables resizing.
                ViewModel.WindowMaxWidth = 500;
                ViewModel.WindowResize = ResizeMode.NoResize;
            } else {
                ViewModel.WindowMaxHeight = MainWindowViewModel.STANDARD_MODE_MAX_HEIGHT;
                // Any state other than true, null included, restores the standard limits and the
                // saved width.
                ViewModel.WindowHeight += _playListHeight;
                ViewModel.WindowMinHeight = MainWindowViewModel.STANDARD_MODE_MIN_HEIGHT;
                ViewModel.WindowMaxWidth = MainWindowViewModel.STANDARD_MODE_MAX_WIDTH;
                if (sUtil.Setting.WindowBakWidth is not null) {
                    ViewModel.WindowWidth = sUtil.Setting.WindowBakWidth.Value;
                }
                ViewModel.WindowResize = ResizeMode.CanResize;
            }
        }

        /// <summary>検索選択コマンド</summary>
        /// <remarks>検索欄表示切替</remarks>
        public void SearchClickCommand() {
            // Toggling only shows or hides the search box; matches are computed by
            // SearchExecuteCommand.
            ViewModel.IsSearchMode = !ViewModel.IsSearchMode;
        }

        /// <summary>検索選択コマンド実行可否判定</summary>
        public bool SearchClickCommandCanExecute() {

            // Search is offered for local-file and CD lists but not for streams.
            return ViewModel.PlayMode == MainWindowViewModel.PlayListMode.MUSIC_FILE ||
                    ViewModel.PlayMode == MainWindowViewModel.PlayListMode.CD_Audio ;
        }

        /// <summary>検索実行コマンド</summary>
        public void SearchExecuteCommand() {
            // The count is reset before the checks below, so a search that cannot run leaves 0
            // hits and disables next and previous.
            _SearchMatchCount = 0;
            if (ViewModel.PlayItems != null && ViewModel.SelectedItem != null) {
                System.Collections.IEnumerable? collection = ViewModel.PlayItems.SourceCollection;
                if (collection != null && ViewModel.SearchKeyword != null) {
                    // The source collection is copied to a list so the hits can be walked in the
                    // playlist's own order, not in the sorted view's order.
                    List<AbstractItem> items = collection.Cast<AbstractItem>().ToList();
                    // Only play items can match. Title or artist must contain the keyword,
                    // ignoring case, so "love" matches "Lovesong". Effect rows never match.
                    IEnumerable<AbstractItem> matching = items.Where(m => {
                        if (m is AbstractPlayItem playItem) {
                            if (ViewModel.SelectedSearchTarget == SearchTarget.Title) {
                                return playItem.Title != null &&
                                        playItem.Title.Contains(ViewModel.SearchKeyword,
                                                StringComparison.OrdinalIgnoreCase);
                            }
                            if (ViewModel.SelectedSearchTarget == SearchTarget.Artist) {
                                return playItem.Artist != null &&
                                        playItem.Artist.Contains(ViewModel.SearchKeyword,
                                                StringComparison.OrdinalIgnoreCase);
                            }
                        }
                        return false;
                    });
                    // Every item's IsSearchMatch flag is rewritten, so earlier hits are cleared.
                    // Because matching is a deferred query, each Contains call runs the filter
                    // again.
                    foreach (AbstractItem item in items) {
                        item.IsSearchMatch = matching.Contains(item);
                        if (item.IsSearchMatch) {
                            _SearchMatchCount++;
                        }
                    }
                }
            }
        }

        /// <summary>検索次ヒットコマンド</summary>
        public void SearchNextCommand() {
            if (ViewModel.PlayItems != null && ViewModel.SelectedItem != null) {
                System.Collections.IEnumerable? collection = ViewModel.PlayItems.SourceCollection;
                if (collection != null) {
                    List<AbstractItem> items = collection.Cast<AbstractItem>().ToList();
                    AbstractItem current = ViewModel.SelectedItem;
                    // Search continues just after the selected row; if the selection is not in the
                    // list, IndexOf gives -1 and the scan starts at the first item.
                    int currentIndex = items.IndexOf(current) + 1;
                    // For rows A, B*, C, D* with C selected, the scan finds D. With D selected,
                    // nothing follows, so the search wraps to the first hit, B.
                    AbstractItem? nextSearchFit = items.Skip(currentIndex).FirstOrDefault(m => {
                        return m.IsSearchMatch;
                    });
                    if (nextSearchFit != null) {
                        ViewModel.SelectedItem = nextSearchFit;
                    } else {
                        nextSearchFit = items.FirstOrDefault(m => {
                            return m.IsSearchMatch;
                        });
                        if (nextSearchFit != null) {
                            ViewModel.SelectedItem = nextSearchFit;
                        }
                    }
                }
            }
        }

        /// <summary>検索次ヒットコマンド判定</summary>
        public bool SearchNextCommandCanExecute() {
            // Next is enabled only in search mode, with a selection, a non-empty keyword and at
            // least one hit from the last search.
            return ViewModel.IsSearchMode && ViewModel.SelectedItem != null &&
                    !string.IsNullOrEmpty(ViewModel.SearchKeyword) && _SearchMatchCount != 0;
        }

        /// <summary>検索前ヒットコマンド</summary>
        public void SearchPreviousCommand() {
            if (ViewModel.PlayItems != null && ViewModel.SelectedItem != null) {
                System.Collections.IEnumerable? collection = ViewModel.PlayItems.SourceCollection;
                if (collection != null) {
                    List<AbstractItem> items = collection.Cast<AbstractItem>().ToList();
                    AbstractItem current = ViewModel.SelectedItem;
                    // Take(currentIndex + 1) keeps exactly the rows before the selection. For A,
                    // B*, C, D* with C selected, that is A and B, so B is chosen.
                    int currentIndex = items.IndexOf(current) - 1;
                    AbstractItem? nextSearchFit = items.Take(currentIndex + 1).LastOrDefault(m => {
                        return m.IsSearchMatch;
                    });
                    if (nextSearchFit != null) {
                        ViewModel.SelectedItem = nextSearchFit;
                    } else {
                        // With no hit before the selection, the search wraps to the last hit. For
                        // example, with B selected, it moves to D.
                        nextSearchFit = items.LastOrDefault(m => {
                            return m.IsSearchMatch;
                        });
                        if (nextSearchFit != null) {
                            ViewModel.SelectedItem = nextSearchFit;
                        }
                    }
                }
            }
        }

        /// <summary>検索前ヒットコマンド判定</summary>
        public bool SearchPreviousCommandCanExecute() {
            // Previous uses the same enabling rule as Next.
            return ViewModel.IsSearchMode && ViewModel.SelectedItem != null &&
                    !string.IsNullOrEmpty(ViewModel.SearchKeyword) && _SearchMatchCount != 0;
        }

        /// <summary>履歴メニュー選択時のコマンド</summary>
        public async Task HistorySelectedCommand(object o) {
            if (o is HistoryModel model) {
                // Loading a history entry passes CLEAR_OPTION, the same value as the "Clear"
                // file-menu entry, while HistorySelected2Command passes null.
                await MainWindowUtil.LoadHistory(ViewModel, this, _player, CLEAR_OPTION, model);
            }
        }

        /// <summary>履歴メニュー選択時のコマンド実行可否判定</summary>
        public static bool HistorySelectedCommandCanExecute(object o) {
            // Enabled for any history entry, in every play mode.
            return o is HistoryModel;
        }

        /// <summary>履歴メニュー選択時のコマンド（一覧へ追加）</summary>
        public async Task HistorySelected2Command(object o) {
            if (o is HistoryModel model) {
                // Identical to HistorySelectedCommand except for the null option.
                await MainWindowUtil.LoadHistory(ViewModel, this, _player, null, model);
            }
        }

        /// <summary>履歴メニュー選択時のコマンド（一覧へ追加）実行可否判定</summary>
        public bool HistorySelected2CommandCanExecute(object o) {
            // The append variant is disabled for CD and streaming lists, matching
            // FileOpenCommandCanExecute.
            if (ViewModel.PlayMode == MainWindowViewModel.PlayListMode.CD_Audio ||
                    ViewModel.PlayMode == MainWindowViewModel.PlayListMode.MP3_STTREAMING) {
                return false;
            }
            return o is HistoryModel;
        }

        /// <summary>お気に入り追加コマンド</summary>
        public async Task FavoriteAddCommand() {
            // Favorites apply only to local-file and streaming lists; in other modes nothing
            // happens and nothing is saved.
            if (ViewModel.PlayMode == MainWindowViewModel.PlayListMode.MUSIC_FILE ||
                    ViewModel.PlayMode == MainWindowViewModel.PlayListMode.MP3_STTREAMING) {
                SettingUtil<SettingModel> sUtil = SettingUtil<SettingModel>.GetInstance();
                // The favorite list is created on first use so the lookup below always has a list.
                sUtil.Setting.FavoriteList ??= [];
                if (ViewModel.SelectedItem is AbstractPlayItem item) {
                    FavoriteModel? favorite = null;
                    if (item is PlayInternetItem iItem) {
                        // お気に入りへ登録するものを作る
                        ModelType type = ModelType.Internet_Other;
                        // The codec check matches RadioBrowserCommand: "mp3" in any case gives
                        // Internet_MP3.
                        if (!string.IsNullOrEmpty(iItem.CODEC) && "mp3".Equals(iItem.CODEC.ToLower())) {
                            type = ModelType.Internet_MP3;
                        }
                        favorite = new() {
                            FavoriteType = type,
                            Title = iItem.Title,
                            LocationPath = iItem.URL,
                            Codec = iItem.CODEC,
                            FaviconUrl = iItem.FaviconUrl,
                            EntryDate = DateTime.Now
                        };
                    } else if (item is PlayFileItem fItem) {
                        // お気に入りへ登録するものを作る
                        favorite = new() {
                            FavoriteType = ModelType.Local,
                            Title = fItem.Title,
                            LocationPath = fItem.GetPath(),
                            Codec = null,
                            FaviconUrl = null,
                            EntryDate = DateTime.Now
                        };
                    }
                    if (favorite is not null) {
                        // Entries are matched by LocationPath, so the command toggles. An unknown
                        // path is added and marks the row as a favorite; an existing one is
                        // removed and clears the mark.
                        FavoriteModel? fItem = sUtil.Setting.FavoriteList.FirstOrDefault(f => f.LocationPath == favorite.LocationPath);
                        if (fItem == null) {
                            sUtil.Setting.FavoriteList.Add(favorite);
                            ViewModel.FavoriteEntried = true;
                        } else {
                            sUtil.Setting.FavoriteList.Remove(fItem);
                            ViewModel.FavoriteEntried = false;
                        }
                    }
                }
                // The settings are saved on a thread-pool task even when no favorite was built.
                await Task.Run(() => {
                    sUtil.SaveSetting();
                });
            }
        }

        /// <summary>お気に入り追加コマンド実行可否判定</summary>
        public bool FavoriteAddCommandCanExecute() {
            // Enabled for a selected play item in local-file or streaming mode, the same modes
            // FavoriteAddCommand acts in.
            if (ViewModel.PlayMode == MainWindowViewModel.PlayListMode.MUSIC_FILE ||
                    ViewModel.PlayMode == MainWindowViewModel.PlayListMode.MP3_STTREAMING) {
                if (ViewModel.SelectedItem is AbstractPlayItem) {
                    return true;
                }

            }
            return false;
        }

        /// <summary>お気に入りを開くコマンド</summary>
        public async Task BookMarkCommand() {
            // Favorites are loaded only when the window is confirmed and returns a list. The
            // option is null, as in HistorySelected2Command.
            BookMarkWindowViewModel? vm = (BookMarkWindowViewModel?)RaiseShowWindowEvent(typeof(BookMarkWindow), null, true, true);
            if (vm is not null && vm.IsOk && vm.Favorites != null) {
                await MainWindowUtil.LoadFavorite(ViewModel, this, _player, null, vm.Favorites);
            }
            // The favorite mark is recomputed after the window closes, because entries may have
            // been removed there.
            if (ViewModel.SelectedItem is AbstractPlayItem item) {
                ViewModel.FavoriteEntried = FavoriteUtil.CheckEntriedFavoriteList(item);
            } else {
                ViewModel.FavoriteEntried = false;
            }
        }

        /// <summary>履歴クリアコマンド</summary>
        public async Task HistoryClearCommand() {
            // Clearing needs a Yes. The cleared list is the same instance that is saved on close,
            // so the change persists.
            if (_histories != null) {
                CustomMessageYesNoDialog dialog = new(DialogUtil.MessageKind.Question,
                        XmlMessageUtil.GetMessageAsAid(MAINWINDOW_CONTROLLER_QUESTION_CLEAR_HISTORIES));
                bool? dialogRet = await RaiseShowDaialogEvent(dialog);
                if (dialogRet != null && dialogRet == true) {
                    _histories.Clear();
                    HistoryUtil.SetHistoris(ViewModel, _histories);
                    CustomMessageOkDialog ok = new(DialogUtil.MessageKind.Information,
                            XmlMessageUtil.GetMessageAsAid(MAINWINDOW_CONTROLLER_INFORMATION_CLEARED_HISTORIES));
                    await RaiseShowDaialogEvent(ok);
                }
            }
        }

        /// <summary>DataGrid読み込み開始時のイベント(データセット後)</summary>
        public static async Task LoadingRowCommand(object o) {
            // Runs per grid row and fills the play count only for play-file rows.
            if (o is DataGridRowEventArgs e) {
                if (e.Row.DataContext is PlayFileItem fileItem) {
                    // The SHA-256 key is computed once per item from the stream returned by
                    // HashCalcHelper.CutStream, and only if the file exists; a missing file leaves
                    // the key empty.
                    if (string.IsNullOrEmpty(fileItem.SHAKey)) {
                        string? path = fileItem.GetPath();
                        if (path is not null && File.Exists(path)) {
                            using Stream stm = await HashCalcHelper.CutStream(File.OpenRead(path));
                            fileItem.SHAKey = await CryptUtil.CalcSha256Async(stm);
                        }
                    }
                    // DBから再生回数を取得する
                    if (!string.IsNullOrEmpty(fileItem.SHAKey)) {
                        // The play count is read from the database by hash key, so the count
                        // follows the file's content, not its path.
                        DataBaseAccessService dataBaseService = DataBaseAccessService.Instance;
                        fileItem.PlayCount = await dataBaseService.GetCount(fileItem.SHAKey);
                    }
                }
            }
        }

        /// <summary>再生回数管理を開くコマンド</summary>
        public void PlayCountManageCommand() {
            // Opens FavoriteListWindow; its result is not used.
            _ = RaiseShowWindowEvent(typeof(FavoriteListWindow), null, true, true);
        }
    }
}

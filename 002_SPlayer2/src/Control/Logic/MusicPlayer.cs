/*
 * Connects the main window's view model to the audio engine and runs the playback loop. Init
 * attaches player event handlers that push level, buffering and stream-title changes onto the view
 * model's dispatcher. Change loads the selected item through SetCurrentItem and restarts playback
 * with PlayList(true) if something was already playing or paused. PlayList then repeats
 * PlayCurrentItem, which registers a position callback and polls a shared finish flag until the
 * track ends, then chooses the next item. Timed effects fire from that callback and share the
 * _currentEffect and _nextEffect fields with Change, which cancels and clears them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Runtime;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Sources;
using System.Windows.Threading;
using RalneNex.Util;
using RalneNex.View.Trigger.Dialog;
using SkiaSharp;
using SPlayer2.ViewModel;
using SPlayer2.Setting;
using SPlayer2.Model;
using TagLib;
using static SPlayer2.Model.Player.AudioPlayer;
using SPlayer2.Control.Util;
using SkiaSharp.Views.WPF;
using static RalneNex.Util.XmlMessageUtil;
using SPlayer2.Model.Player;
using SPlayer2.Model.PlayList;
using EqualizerData = SPlayer2.Model.EqualizerData;
using SPlayer2.Model.AppException;
using SPlayer2.Util;
using SPlayer2.Model.AudioCD;
using SPlayer2.Service;

namespace SPlayer2.Control.Logic
{
    class MusicPlayer
    {
        /// <summary>
        /// Read for selection and play state, and written both directly and from dispatcher
        /// callbacks queued by the player events and the position callback.
        /// </summary>
        private MainWindowViewModel _viewModel;
        private MainWindowController _controller;

        /// <summary>
        /// Obtained once in the constructor from AudioPlayer.GetInstance; every playback, volume,
        /// pan and equalizer call goes through it.
        /// </summary>
        private readonly AudioPlayer _player;
        /// <summary>
        /// Effects already executed for the current item, keyed by their concrete type, so a later
        /// effect of the same type replaces the earlier entry; Change cancels and clears all of
        /// them.
        /// </summary>
        private readonly Dictionary<Type, AbstractEffectItem> _currentEffect;
        /// <summary>
        /// The effect waiting for its position to be reached; null when none is pending, seeded in
        /// PlayCurrentItem and reset to null by Change.
        /// </summary>
        private AbstractEffectItem? _nextEffect;

        const double VOLUME_0 = 0.0;
        /// <summary>
        /// Last buffering percent after rounding to one decimal; starts at negative infinity so the
        /// first buffering event always counts as a change.
        /// </summary>
        private double _backBufferingPercent;

        // メッセージキー
        private const string PLAYFILE_NOTFOUND_ERROR = "PlayFileNotFoundError";

        // アプリ保存データ
        private const string DEVICEINFO_WAVEOUT = "WaveOut";
        private const string DEVICEINFO_DIRECTSOUND = "DirectSound";
        private const string DEVICEINFO_WASAPI = "WASAPI";
        private const string DEVICEINFO_ASIO = "ASIO";

        /// <summary>
        /// Created on the first favicon download and reused for every later one.
        /// </summary>
        private HttpClient? _client;

        public MusicPlayer(MainWindowViewModel viewModel, MainWindowController controller)
        {
            _viewModel = viewModel;
            _controller = controller;

            _player = AudioPlayer.GetInstance();
            _currentEffect = new Dictionary<Type, AbstractEffectItem>();
            _backBufferingPercent = double.NegativeInfinity;
        }

        /// <summary>
        /// Each call attaches another set of handlers to the player, so the handlers below run once
        /// per call made.
        /// </summary>
        public void Init()
        {
            // Errors raised by the player during playback are shown as an error dialog with the
            // exception message.
            _player.PlayingException += async (sender, e) =>
            {
                var dialog = new CustomMessageOkDialog(DialogUtil.MessageKind.Error, e.LightException.Message);
                await _controller.RaiseShowDaialogEvent(dialog);
            };

            var settingUtil = SettingUtil<SettingModel>.GetInstance();
            if (settingUtil is not null)
            {
                // The saved main equalizer is applied at startup only when the setting enables it
                // and a band model exists.
                if (settingUtil.Setting.IsEnabledEqualizer && settingUtil.Setting.MainEqualizer is not null)
                {
                    _player.SetEqualizer(settingUtil.Setting.MainEqualizer, AudioPlayer.EqualizerSetting.Other);
                }
            }

            // ピークレベルメーター
            _player.LevelMeter += (sender, e) =>
            {
                if (e.Meters is not null)
                {
                    for (int i = 0; i < e.Meters.Length; i++)
                    {
                        // Only the first two meter values are used, for the two level meters; any
                        // further entries are ignored.
                        switch (i)
                        {
                            case 0:
                                {
                                    // Rounds down to two decimals so tiny changes do not reach the
                                    // UI, e.g. 0.4567 becomes 45.67, then 45, then 0.45; the
                                    // dispatcher action also skips writing an unchanged value.
                                    var p = (float)Math.Floor(e.Meters[0] * 100) / 100;

                                    _viewModel.Dispatcher.BeginInvoke(
                                        new Action(() =>
                                        {
                                            if (_viewModel.LevelMeter1 != p)
                                            {
                                                _viewModel.LevelMeter1 = p;
                                            }
                                        })
                                    );
                                }
                                break;
                            case 1:
                                {
                                    var p = (float)Math.Floor(e.Meters[1] * 100) / 100;
                                    _viewModel.Dispatcher.BeginInvoke(new Action(() =>
                                    {
                                        if (_viewModel.LevelMeter2 != p)
                                        {
                                            _viewModel.LevelMeter2 = p;
                                        }
                                    })
                                    );
                                }
                                break;
                        }
                    }
                }
            };

            // バッファリングメーター
            _player.BufferingEvent += (sender, e) =>
            {
                // The raw percent is compared with the last rounded value, then rounded down to
                // one decimal, e.g. 37.46 becomes 374.6, then 374, then 37.4, which sets the meter
                // to 37.4 × 5 = 187.
                if (e.Percent != _backBufferingPercent)
                {
                    var percent = Math.Floor(e.Percent * 10) / 10;

                    if (percent != _backBufferingPercent)
                    {
                        _viewModel.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            _viewModel.BufferingMeter = percent * 5;
                        }));
                    }

                    // Stores the rounded value even when no UI update was queued, so later events
                    // are compared against it.
                    _backBufferingPercent = percent;
                }
            };

            // ストリーミングの曲名変更時
            _player.ArtistTitleChangeEvent += (sender, e) =>
            {
                _viewModel.Dispatcher.BeginInvoke(new Action(() =>
                {
                    // The playing title changes only when the stream reports a different title and
                    // an item is selected.
                    if (e.ArtistTitle is not null && !e.ArtistTitle.Equals(_viewModel.PlayingTitle))
                    {
                        if(_viewModel.SelectedItem is not null)
                        {
                            _viewModel.PlayingTitle = e.ArtistTitle;
                        }
                    }
                }));
            };
        }

        /// <summary>
        /// Change calls this with true after loading the item itself, so Change is skipped in that
        /// case; with false, Change runs first to load the selected item.
        /// </summary>
        public async Task PlayList(bool callChangeFunction)
        {
            if (_viewModel.SelectedItem is AbstractPlayItem initItem)
            {
                var item = initItem;
                if (!callChangeFunction)
                {
                    await Change();
                }
                await _player.Play();

                // Internet items only refresh the device info here; file items may also update
                // their play count.
                if (item is PlayInternetItem)
                {
                    CreatePlayDeviceInfo();
                }
                else if (item is PlayFileItem playFileItem)
                {
                    var settingUtil = SettingUtil<SettingModel>.GetInstance();

                    // 再生回数をカウントアップする
                    if (settingUtil.Setting.IsEnablePlayCount == true)
                    {
                        var service = DataBaseAccessService.Instance;
                        string path = playFileItem.GetPath();
                        // The play count is updated only when the item has both a hash key and a
                        // path; the length is sent in whole seconds, e.g. 3 min 25.9 s becomes
                        // 205.
                        if (!string.IsNullOrEmpty(playFileItem.SHAKey) && !string.IsNullOrEmpty(path))
                        {
                            long? length = null;
                            if (playFileItem.Length is not null)
                            {
                                length = (long)playFileItem.Length.Value.TotalSeconds;
                            }
                            // The count returned by the database service is stored back on the
                            // item.
                            playFileItem.PlayCount = await service.UpdateCount(playFileItem.SHAKey, path, _viewModel.PlayingAlbum, playFileItem.Artist, playFileItem.Title, length);
                        }
                    }
                }

                // Each pass waits inside PlayCurrentItem until the track ends and gets the next
                // item; the loop ends when that is null or the view model reports Stopped.
                while (item is not null)
                {
                    item = await PlayCurrentItem(item);

                    if (_viewModel.PlayState == PlayState.Stopped)
                        break;

                    if (item is not null)
                    {
                        //プレイリストからの変更
                        _viewModel.SelectedItem = item;
                    }
                }

                // Stop is called only when the playlist ran out; leaving the loop through the
                // Stopped state skips it.
                if (item is null)
                {
                    Stop();
                }
            }
        }

        public void PlayPause()
        {
            _player.Pause();
            // The meters are zeroed directly so they do not keep showing the last peak.
            _viewModel.LevelMeter1 = 0;
            _viewModel.LevelMeter2 = 0;
        }

        public void Stop()
        {
            _player.Stop();
            _viewModel.LevelMeter1 = 0;
            _viewModel.LevelMeter2 = 0;

            // The buffering meter is reset only in streaming mode and only when it is above zero.
            if (_viewModel.PlayMode.GetValueOrDefault() == MainWindowViewModel.PlayListMode.MP3_STTREAMING)
            {
                if (_viewModel.BufferingMeter > 0)
                {
                    _viewModel.BufferingMeter = 0;
                }
            }
        }

        public void Eject()
        {
            if (_viewModel.SelectedCdDrive is not null)
            {
                ReadAudioCD.EjecdCD(_viewModel.SelectedCdDrive.DriveLetter);
            }
        }

        public void LockCD(bool isLock)
        {
            if (_viewModel.SelectedCdDrive is not null)
            {
                ReadAudioCD.LockCD(_viewModel.SelectedCdDrive.DriveLetter, isLock);
            }
        }

        /// <summary>
        /// Cancels every executed effect, resets the pending one, loads the selected item and, if
        /// playback was running or paused, continues it through PlayList(true).
        /// </summary>
        public async Task Change()
        {
            if (_viewModel.SelectedItem is AbstractPlayItem playItem)
            {
                // エフェクト
                foreach (var x in _currentEffect.Values)
                {
                    x.CancelEffect();
                }
                _currentEffect.Clear();
                _nextEffect = null;

                if (_viewModel.PlayMode.GetValueOrDefault() == MainWindowViewModel.PlayListMode.MP3_STTREAMING)
                {
                    if (_viewModel.BufferingMeter > 0)
                    {
                        _viewModel.BufferingMeter = 0;
                    }

                    // In streaming mode the selected item is cast to an internet item; any other
                    // type throws here.
                    PlayInternetItem item = (PlayInternetItem)playItem;
                    if (!String.IsNullOrEmpty(item.FaviconUrl))
                    {
                        if (_client is null)
                        {
                            _client = new ();
                            _client.DefaultRequestHeaders.UserAgent.ParseAdd("Simple-Type Audio Player");
                            _client.Timeout = TimeSpan.FromSeconds(60);
                        }

                        // Any failure while downloading or decoding the favicon is ignored, and a
                        // non-success status also leaves the current picture unchanged.
                        try
                        {
                            var response = await _client.GetAsync(item.FaviconUrl);
                            if (response.IsSuccessStatusCode)
                            {
                                var stream = await response.Content.ReadAsStreamAsync();
                                var bitmap = SKBitmap.Decode(stream);

                                // SKBitmap.Decode returns null for data it cannot decode, in which
                                // case the picture is cleared.
                                if (bitmap is null)
                                {
                                    _viewModel.SelectItemPicture = null;
                                }
                                else
                                {
                                    _viewModel.SelectItemPicture = bitmap.ToWriteableBitmap();
                                }
                            }
                        }catch(Exception)
                        {
                        }
                    }
                }

                // タイトルのフォント
                _viewModel.TitleFontSize = MainWindowController.MAINWINDOW_TITLE_FONTSIZE;

                await SetCurrentItem(playItem);

                // This is the view model's copy of the state, which the position callback in
                // PlayCurrentItem keeps up to date.
                if (_viewModel.PlayState == AudioPlayer.PlayState.Paused || _viewModel.PlayState == AudioPlayer.PlayState.Playing)
                {
                    //プレイリストからの変更
                    await PlayList(true);
                }

                // 再生しデバイスの情報
                CreatePlayDeviceInfo();
            }
            else if (!(_viewModel.SelectedItem is AbstractEffectItem) && _viewModel.SelectedItem is null)
            {
                Stop();
                _viewModel.PlayingTitle = string.Empty;
                _viewModel.PlayingTrackNo = string.Empty;
                _viewModel.PlayingAlbum = string.Empty;
                _viewModel.SelectItemPicture = null;
                _viewModel.AudioLength = 0;
            }
        }

        public void Next()
        {
            // The player is stopped first, so if no next item exists the selection stays the same
            // but playback has ended.
            _player.Stop();

            var item = PlayListUtil.GetNextMusic(_controller, _viewModel.SelectedItem);
            if (item is not null)
            {
                _viewModel.SelectedItem = item;
            }
        }

        public void Previous()
        {
            // Same as Next: playback stops even when there is no previous item to select.
            _player.Stop();

            var item = PlayListUtil.GetPreviousMusic(_controller, _viewModel.SelectedItem);
            if (item is not null)
            {
                _viewModel.SelectedItem = item;
            }
        }

        /// <summary>
        /// Joins artist and title with a line break and leaves out an empty or "-" artist, e.g.
        /// ("A", "B") gives "A", a newline, then "B"; (null, "B") gives "B"; ("A", null) gives "A"
        /// with a trailing newline.
        /// </summary>
        public static string CreateTitle(string? artist, string? title)
        {
            var sb = new StringBuilder();

            if (!String.IsNullOrEmpty(artist) && !"-".Equals(artist))
            {
                sb.Append(artist);
                sb.AppendLine();
            }

            if (!string.IsNullOrEmpty(title))
            {
                sb.Append(title);
            }

            // タイトルを設定する
            return sb.ToString();
        }

        // 曲情報の画面への表示
        private async Task SetCurrentItem(AbstractPlayItem currentItem)
        {
            // Each item type sets the buffering area, the player source and AudioLength; a
            // LightException skips the remaining steps (volume, ticks, title, track number) and
            // only shows an error dialog.
            try
            {
                if (currentItem is PlayCdItem playCdItem)
                {
                    if (_viewModel.BufferingAreaVisivility == System.Windows.Visibility.Visible)
                    {
                        _viewModel.BufferingAreaVisivility = System.Windows.Visibility.Collapsed;
                    }

                    if (playCdItem.IsAudioTrack)
                    {
                        if (playCdItem.TrackNo is not null && _viewModel.SelectedCdDrive is not null)
                        {
                            // Track numbers start at 1 but the stream expects a zero-based index,
                            // so track 3 is read as index 2; reads go through a 32 KiB buffer.
                            var audioCdStream = new AudioCdStream(_viewModel.SelectedCdDrive.DriveLetter, (int)playCdItem.TrackNo.Value - 1);
                            BufferedStream bufferdStream = new BufferedStream(audioCdStream, 1024 * 32);
                            _player.SetRawAudio(bufferdStream);
                            _viewModel.AudioLength = _player.GetAudioLength();
                        }
                    }
                    else
                    {
                        // A data track gets an empty stream and a length of 0.
                        MemoryStream memoryStream = new MemoryStream();
                        _player.SetRawAudio(memoryStream);
                        _viewModel.AudioLength = 0;
                    }
                }
                else if (currentItem is PlayInternetItem playInternetItem)
                {
                    if (playInternetItem.URL is not null)
                    {
                        // The codec is compared in lowercase; only mp3 shows the buffering area
                        // and uses the streaming path, and every other codec goes through SetUrl.
                        if (playInternetItem.CODEC is not null && "mp3".Equals(playInternetItem.CODEC.ToLower()))
                        {
                            if (_viewModel.BufferingAreaVisivility == System.Windows.Visibility.Collapsed)
                            {
                                _viewModel.BufferingAreaVisivility = System.Windows.Visibility.Visible;
                            }
                            _player.SetStreamingMp3(playInternetItem.URL);
                        }
                        else
                        {
                            if (_viewModel.BufferingAreaVisivility == System.Windows.Visibility.Visible)
                            {
                                _viewModel.BufferingAreaVisivility = System.Windows.Visibility.Collapsed;
                            }
                            _player.SetUrl(playInternetItem.URL, playInternetItem.CODEC);
                        }
                        _viewModel.AudioLength = _player.GetAudioLength();
                    }
                }
                else if (currentItem is PlayFileItem playFileItem)
                {
                    if (_viewModel.BufferingAreaVisivility == System.Windows.Visibility.Visible)
                    {
                        _viewModel.BufferingAreaVisivility = System.Windows.Visibility.Collapsed;
                    }

                    string? path = playFileItem.GetPath();
                    // A file item without a track number or path leaves the player source and
                    // length unchanged.
                    if (playFileItem.TrackNo is not null && path is not null)
                    {
                        // ファイルチェックを行う
                        if (!Path.Exists(path))
                        {
                            // The message is built from a message key and the path; the catch at
                            // the end of this method shows it as a dialog.
                            throw new LightException(GetMessageAsAid(PLAYFILE_NOTFOUND_ERROR, path));
                        }

                        _player.SetNAudio(path);
                        _viewModel.AudioLength = _player.GetAudioLength();

                        // アルバム名
                        using var tFile = TagLib.File.Create(path);
                        var tag = tFile.Tag;
                        var album = tag.Album;
                        // Together the two conditions amount to assigning the tag's album whenever
                        // it differs from the shown album.
                        if (string.IsNullOrEmpty(_viewModel.PlayingAlbum) || (!string.IsNullOrEmpty(_viewModel.PlayingAlbum) && !_viewModel.PlayingAlbum.Equals(album)))
                        {
                            _viewModel.PlayingAlbum = album;
                        }

                        // アルバムアートの取得
                        try
                        {
                            // A failure while reading embedded art is ignored and the previous
                            // picture stays.
                            _viewModel.SelectItemPicture = PictureUtil.GetPicture(tag);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // ボリュームの設定
                var settingUtil = SettingUtil<SettingModel>.GetInstance();
                // The saved volume, if any, is applied again to each newly loaded source.
                if (settingUtil.Setting.Volume is not null)
                {
                    _player.SetVolume((float)settingUtil.Setting.Volume);
                }

                // スライダーの目盛り
                _viewModel.TickFrequency = _viewModel.AudioLength / 10;

                // 曲名の設定
                var nextTitle = CreateTitle(currentItem.Artist, currentItem.Title);
                // CreateTitle never returns null; the title is written only when it changed.
                if (nextTitle is not null && !nextTitle.Equals(_viewModel.PlayingTitle))
                {
                    _viewModel.PlayingTitle = nextTitle;
                }

                // 曲順の設定
                var sb = new StringBuilder();
                if (currentItem is not null && currentItem.TrackNo is not null)
                {
                    sb.Append(currentItem.TrackNo.Value);
                }

                // StringBuilder.Equals with a span compares the text, so an unchanged track number
                // is not written again; an item without a track number gives an empty string.
                if (_viewModel.PlayingTrackNo is not null && !sb.Equals(_viewModel.PlayingTrackNo.AsSpan()))
                {
                    _viewModel.PlayingTrackNo = sb.ToString();
                }
                else if (_viewModel.PlayingTrackNo is null)
                {
                    _viewModel.PlayingTrackNo = sb.ToString();
                }
            }
            catch (LightException ex)
            {
                var dialog = new CustomMessageOkDialog(DialogUtil.MessageKind.Error, ex.Message);
                await _controller.RaiseShowDaialogEvent(dialog);
            }
        }

        // 再生
        private async Task<AbstractPlayItem?> PlayCurrentItem(AbstractPlayItem currentItem)
        {
            bool finish = false;
            // A pending effect is kept; only when none is pending is the first effect for this
            // item looked up.
            _nextEffect ??= PlayListUtil.GetFirstEffect(_controller, currentItem);

            // ポジション監視
            _player.CallBackCurrentPostion(new Postion((time, volume, state) =>
            {
                // All of the work below runs on the UI dispatcher, so effect, finish and view
                // model state are read and changed there.
                _viewModel.Dispatcher.BeginInvoke(new Func<Task>(async () =>
                {
                    // 時間
                    if (!_viewModel.IsSliderGetCapture)
                    {
                        if (_viewModel.CurrentTick != time)
                        {
                            _viewModel.CurrentTick = time;
                        }
                    }

                    // An effect fires once its position is reached while playing, and only if it
                    // is not already the selected item, so it is not triggered again while it
                    // stays selected.
                    if (_nextEffect is not null && _nextEffect.EffectPosition <= time && state == AudioPlayer.PlayState.Playing
                        && _viewModel.SelectedItem is not null && !_viewModel.SelectedItem.Equals(_nextEffect))
                    {
                        // 再生中のアイテムを変更
                        _viewModel.SelectedItem = _nextEffect;

                        // 必要に応じてボタンを操作不可にする
                        bool isPause = false;
                        if (_nextEffect is EffectPauseItem)
                        {
                            isPause = true;
                            // A pause effect disables the pause, previous and next buttons and
                            // zeroes the meters until it completes.
                            _viewModel.IsEnabledPauseButton = false;
                            _viewModel.IsEnabledPreviousButton = false;
                            _viewModel.IsEnabledNextButton = false;
                            _viewModel.LevelMeter1 = 0;
                            _viewModel.LevelMeter2 = 0;
                        }

                        // 現在のエフェクトリストに追加する
                        if (_currentEffect.ContainsKey(_nextEffect.GetType()))
                        {
                            // An effect of a type already in the dictionary replaces the older
                            // one, so at most one effect per type is kept.
                            _currentEffect[_nextEffect.GetType()] = _nextEffect;
                        }
                        else
                        {
                            _currentEffect.Add(_nextEffect.GetType(), _nextEffect);
                        }

                        // エフェクトを実行する
                        await _nextEffect.ExecuteEffect();

                        // ボタンを操作可能にする
                        if (isPause)
                        {
                            _viewModel.IsEnabledPauseButton = true;
                            _viewModel.IsEnabledPreviousButton = true;
                            _viewModel.IsEnabledNextButton = true;
                        }

                        // 次のエフェクトを取得する
                        _nextEffect = PlayListUtil.GetNextEffect(_controller, _nextEffect);
                    }

                    // 終了判定
                    if ((!(currentItem is PlayInternetItem) && (_viewModel.AudioLength <= _viewModel.CurrentTick)) || state == AudioPlayer.PlayState.Stopped)
                    {
                        finish = true;
                    }

                    // Progress as a fraction, e.g. a time of 50 with a length of 200 gives 0.25.
                    var taskPercent = time / _viewModel.AudioLength;
                    if (_viewModel.TaskbarIndicator != taskPercent)
                    {
                        _viewModel.TaskbarIndicator = taskPercent;
                    }

                    // ボリューム
                    if (!_viewModel.IsVolumeGetCapture)
                    {
                        if (_viewModel.VolumeValue != volume)
                        {
                            // 終了時の値の指定を避ける
                            if (!(volume == 1f && state == AudioPlayer.PlayState.Stopped))
                            {
                                _viewModel.VolumeValue = volume;
                            }
                        }
                    }

                    if (_viewModel.PlayState != state)
                    {
                        // Updating the state also re-evaluates which commands can run.
                        _viewModel.PlayState = state;
                        _viewModel.CommandExecuteCheck();
                    }
                }));
            }));

            // 曲終了まで待機する
            await Task.Run(async () =>
            {
                while (!finish)
                {
                    await Task.Delay(500);
                }
            });

            // 次の曲を決定する
            AbstractPlayItem? ret = null;
            if (currentItem is not null)
            {
                // With track repeat on, the same item is reloaded through Change and returned to
                // PlayList for another pass.
                if (_viewModel.IsRepeatTrack == true)
                {
                    ret = currentItem;
                    await Change();
                }
                else
                {
                    // Otherwise the next item comes from the playlist; null ends the loop in
                    // PlayList.
                    ret = PlayListUtil.GetNextMusic(_controller, _viewModel);
                }
            }
            return ret;
        }

        // 時間を設定する
        public void SetPostion(long position)
        {
            // Seeks happen only while the user holds the slider; calls at any other time are
            // ignored.
            if (_viewModel.IsSliderGetCapture)
            {
                _player.SetPostion(position);
            }
        }

        // ボリュームを設定する
        public void SetVolumeValue(double value)
        {
            // The double from the view is narrowed to float for the player.
            _player.SetVolume(Convert.ToSingle(value));
        }

        // イコライザの設定
        public void SetEqualizer(EqualizerData.EqualizerBandModel value)
        {
            _player.SetEqualizer(value, AudioPlayer.EqualizerSetting.Other);
        }

        // パン位置の取得
        public double GetPan()
        {
            return _player.GetPan();
        }

        // パン位置の設定
        public void SetPan(double value)
        {
            _player.SetPan(Convert.ToSingle(value));
        }

        // ボリュームの取得
        public float GetVolume()
        {
            return _player.GetVolume();
        }

        // イコライザの取得
        public EqualizerData.EqualizerBandModel? GetEqualizer()
        {
            return _player.GetEqualizer();
        }

        // 現在の再生しているデバイスの情報
        private void CreatePlayDeviceInfo()
        {
            // Shows the name of the active output device; an unknown device clears the text, and
            // when no device is set the previous text stays.
            var internalDataService = InternalDataService.GetInstance();
            if (internalDataService.DataModel.CurrentDevice is not null)
            {
                switch (internalDataService.DataModel.CurrentDevice.Value)
                {
                    case InternalDataModel.PlayDevice.WaveOut:
                        if (!DEVICEINFO_WAVEOUT.Equals(_viewModel.PlayDeviceInfo))
                        {
                            _viewModel.PlayDeviceInfo = DEVICEINFO_WAVEOUT;
                        }
                        break;
                    case InternalDataModel.PlayDevice.DirectSound:
                        if (!DEVICEINFO_DIRECTSOUND.Equals(_viewModel.PlayDeviceInfo))
                        {
                            _viewModel.PlayDeviceInfo = DEVICEINFO_DIRECTSOUND;
                        }
                        break;
                    case InternalDataModel.PlayDevice.WASAPI:
                        if (!DEVICEINFO_WASAPI.Equals(_viewModel.PlayDeviceInfo))
                        {
                            _viewModel.PlayDeviceInfo = DEVICEINFO_WASAPI;
                        }
                        break;
                    case InternalDataModel.PlayDevice.ASIO:
                        if (!DEVICEINFO_ASIO.Equals(_viewModel.PlayDeviceInfo))
                        {
                            _viewModel.PlayDeviceInfo = DEVICEINFO_ASIO;
                        }
                        break;
                    default:
                        _viewModel.PlayDeviceInfo = string.Empty;
                        break;
                }
            }
        }
    }
}

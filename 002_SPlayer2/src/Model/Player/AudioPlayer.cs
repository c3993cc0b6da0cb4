/*
 * Plays one source at a time for the whole process through NAudio. A source is chosen by
 * SetNAudio, SetRawAudio, SetStreamingMp3 or SetUrl, and each of these first closes the previous
 * one. Play then builds the sample chain and opens the configured output device. A generation
 * counter, raised by CloseSource, Play and Stop, lets timer ticks, posted callbacks and streaming
 * events from a replaced run recognise themselves and drop out. _sync guards the shared state and
 * _readLock keeps reads and seeks apart. Events meant for the screen are queued through Post onto
 * the thread that started playback.
 */
using System.IO;
using System.Threading;
using NAudio.CoreAudioApi;
using NAudio.Dsp;
using NAudio.SoundFile;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using RalneNex.Util;
using SPlayer2.Model.AppException;
using SPlayer2.Model.EqualizerData;
using SPlayer2.Model.EventArg;
using SPlayer2.Model.OutDevice;
using SPlayer2.Service;
using SPlayer2.Setting;
using SPlayer2.Setting.Sound;
using SPlayer2.Util;

namespace SPlayer2.Model.Player;

/// <summary>
/// NAudio で音声を再生するクラス(プロセスで 1 つ)。再生位置と長さは TimeSpan の Ticks で扱う
/// </summary>
/// <remarks>
/// 音声は 音源 → 音量・パン・イコライザー → レベルメーター → 出力デバイス の順に流れる。
/// 再生中は CallBackCurrentPostion で渡された処理へ、位置・音量・状態を定期的に知らせる。
/// </remarks>
internal class AudioPlayer
{
    /// <summary>
    /// 再生状態
    /// </summary>
    public enum PlayState
    {
        Stopped,
        Playing,
        Paused
    }

    /// <summary>
    /// イコライザーの設定元
    /// </summary>
    public enum EqualizerSetting
    {
        /// <summary>エフェクト</summary>
        SpecialEffect,
        /// <summary>メインイコライザーなどそれ以外</summary>
        Other
    }

    /// <summary>
    /// 再生位置の通知先
    /// </summary>
    /// <param name="time">再生位置(Ticks)</param>
    /// <param name="volume">音量</param>
    /// <param name="state">再生状態</param>
    public delegate void Postion(double time, float volume, PlayState state);

    /// <summary>位置を知らせる間隔(ミリ秒)</summary>
    private const int REPORT_INTERVAL = 100;

    /// <summary>CD の PCM 形式</summary>
    private const int CD_SAMPLE_RATE = 44100;
    /// <summary>
    /// With the rate above, 16-bit stereo gives 4-byte frames and 176,400 bytes per second.
    /// </summary>
    private const int CD_BITS = 16;
    private const int CD_CHANNELS = 2;

    // メッセージキー
    private const string READ_PLAYFILE_ERROR = "ReadPlayFileError";
    private const string STREAMING_ERROR = "MP3StreamingServiceError";
    private const string DEVICE_ERROR = "AudioPlayerDeviceError";
    private const string PLAYING_ERROR = "AudioPlayerPlayingError";

    /// <summary>
    /// Created eagerly. The constructor is private, so GetInstance is the only way in, and every
    /// caller shares one source, output and set of settings.
    /// </summary>
    private static readonly AudioPlayer _instance = new();

    /// <summary>状態を守るロック</summary>
    private readonly object _sync = new();
    /// <summary>音源の読み込みと位置変更を揃えるロック</summary>
    private readonly object _readLock = new();

    /// <summary>位置を持つ音源(ファイル・CD・URL)</summary>
    private WaveStream? _reader;
    /// <summary>音源と一緒に閉じるもの(ストリーム・AAC の一時ファイル)</summary>
    private IDisposable? _readerOwner;
    /// <summary>MP3 ストリーミングの URL</summary>
    private string? _streamingUrl;
    /// <summary>Play で開く URL</summary>
    private string? _url;
    /// <summary>インターネットの音源かどうか</summary>
    private bool _isInternet;

    private MP3StreamingService? _streaming;
    private EffectSampleProvider? _effect;
    /// <summary>
    /// _output, _timer and _streaming are swapped out under _sync by DetachOutput and disposed
    /// after the lock is released.
    /// </summary>
    private IWavePlayer? _output;
    private Timer? _timer;
    private Postion? _postion;
    private PlayState _state;
    /// <summary>音源を最後まで再生した</summary>
    private bool _ended;
    /// <summary>再生・停止・音源の変更ごとに進め、古い通知を捨てるための番号</summary>
    private int _generation;
    /// <summary>再生を始めたスレッドの同期コンテキスト(画面スレッド)</summary>
    private SynchronizationContext? _context;

    /// <summary>
    /// Volume and pan are volatile because EffectSampleProvider reads them for every buffer on the
    /// output's reading thread, while setters write them without a lock.
    /// </summary>
    private volatile float _volume = 1f;
    private volatile float _pan;
    private EqualizerBandModel? _equalizer;

    /// <summary>再生中のエラー</summary>
    public event EventHandler<PlayingExceptionEventArgs>? PlayingException;

    /// <summary>チャンネルごとのピークレベル</summary>
    public event EventHandler<LevelMeterEventArgs>? LevelMeter;

    /// <summary>ストリーミングのバッファ量</summary>
    public event EventHandler<BufferingEventArgs>? BufferingEvent;

    /// <summary>ストリーミングの曲名の変更</summary>
    public event EventHandler<ArtistTitleChangeEventArgs>? ArtistTitleChangeEvent;

    /// <summary>イコライザーの変更</summary>
    public event EventHandler<EqualizerChangedEventArgs>? EqualizerChanged;

    private AudioPlayer()
    {
    }

    public static AudioPlayer GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// 再生位置の通知先を設定します(前の通知先と置き換え)。
    /// </summary>
    public void CallBackCurrentPostion(Postion cb)
    {
        lock (_sync)
        {
            // Play clears the callback, so this must be called after Play to receive reports.
            _postion = cb;
        }
    }

    /// <summary>
    /// ローカルファイルを音源にします。
    /// </summary>
    /// <exception cref="LightException">読み込めない</exception>
    public void SetNAudio(string path)
    {
        // Closing first also raises the generation, so reports still pending from the old source
        // are dropped.
        CloseSource();
        try
        {
            // FileEntryUtil と同じ読み方をする
            var ext = Path.GetExtension(path).ToLower();
            if (".mp3".Equals(ext))
            {
                _reader = new Mp3FileReader(path);
            }
            else if (".aac".Equals(ext))
            {
                var aac = new AacReaderHelper(path);
                // The helper is kept as owner so that CloseSource disposes it after the reader.
                _readerOwner = aac;
                _reader = new AudioFileReader(aac.FileName);
            }
            else if (Define.PLAYFILE_XIPH.Contains(ext))
            {
                var stream = File.OpenRead(path);
                // The file stream is owned here and is closed together with the reader.
                _readerOwner = stream;
                _reader = new SoundFileReader(stream);
            }
            else
            {
                _reader = new AudioFileReader(path);
            }
        }
        catch (Exception ex)
        {
            // Clears whatever the failed branch had already opened, for example the AAC helper
            // when AudioFileReader throws, before the error is rethrown as a LightException.
            CloseSource();
            throw new LightException(XmlMessageUtil.GetMessageAsAid(READ_PLAYFILE_ERROR), ex);
        }
    }

    /// <summary>
    /// CD の PCM(44.1kHz 16bit ステレオ)を音源にします。ストリームは音源を変える時に閉じます。
    /// </summary>
    public void SetRawAudio(Stream stream)
    {
        CloseSource();
        // The caller hands the stream over, and CloseSource disposes it after the reader.
        _readerOwner = stream;
        _reader = new RawSourceWaveStream(stream, new WaveFormat(CD_SAMPLE_RATE, CD_BITS, CD_CHANNELS));
    }

    /// <summary>
    /// MP3 ストリーミングを音源にします。接続は Play で行います。
    /// </summary>
    public void SetStreamingMp3(string url)
    {
        CloseSource();
        // Streaming has no reader, so GetAudioLength gives 0 and SetPostion does nothing for this
        // source.
        _streamingUrl = url;
        _isInternet = true;
    }

    /// <summary>
    /// MP3 以外のインターネットの音源にします。接続は Play で行います(形式は Media Foundation が判断する)。
    /// </summary>
    public void SetUrl(string url, string? codec)
    {
        CloseSource();
        _url = url;
        _isInternet = true;
    }

    /// <summary>
    /// 音源の長さ(Ticks)。長さのない音源は 0
    /// </summary>
    public double GetAudioLength()
    {
        lock (_sync)
        {
            // With no reader, as for MP3 streaming or a URL not yet opened by Play, the length is
            // 0.
            return _reader?.TotalTime.Ticks ?? 0;
        }
    }

    /// <summary>
    /// 設定の出力デバイスで再生を始めます。
    /// </summary>
    /// <exception cref="LightException">接続できない、出力デバイスを開けない</exception>
    public async Task Play()
    {
        // Tears down any previous output first, so Play can be called again without a Stop in
        // between.
        DetachOutput();
        int generation;
        lock (_sync)
        {
            // This number is checked after each await. A Stop or Set call in the meantime makes it
            // stale, and Play then quits without starting output.
            generation = ++_generation;
            _state = PlayState.Stopped;
            _ended = false;
            // 通知先は再生を始めた後に登録し直される
            _postion = null;
        }
        // Kept for Post, so that events raised on device or pool threads reach the thread that
        // started playback.
        _context = SynchronizationContext.Current;

        ISampleProvider source;
        if (_streamingUrl is not null)
        {
            var provider = await OpenStreaming(_streamingUrl, generation);
            // Null means the source changed while Play was waiting for the first audio.
            if (provider is null)
            {
                return;
            }
            source = provider.ToSampleProvider();
        }
        else
        {
            // A URL source is opened on its first Play. Stop does not clear _reader, so a replay
            // after Stop reuses it.
            if (_reader is null && _url is not null)
            {
                var url = _url;
                WaveStream reader;
                try
                {
                    // The open runs on the thread pool so that connecting does not block the
                    // calling thread.
                    reader = await Task.Run(() => new MediaFoundationReader(url));
                }
                catch (Exception ex)
                {
                    throw new LightException(XmlMessageUtil.GetMessageAsAid(STREAMING_ERROR), ex);
                }
                lock (_sync)
                {
                    // A Set call or Stop during the open has made this reader unwanted, so it is
                    // disposed rather than stored.
                    if (generation != _generation)
                    {
                        reader.Dispose();
                        return;
                    }
                    _reader = reader;
                }
            }
            if (_reader is null)
            {
                // 音源がない時は止まったことにする
                Stop();
                return;
            }
            source = _reader.ToSampleProvider();
        }

        // パンとレベルメーターのためにモノラルはステレオにする
        if (source.WaveFormat.Channels == 1)
        {
            source = new MonoToStereoSampleProvider(source);
        }
        // The chain runs source, then EffectSampleProvider for equalizer, volume and pan, then the
        // meter. The stored equalizer is applied before any sample is read.
        var effect = new EffectSampleProvider(this, source);
        effect.SetEqualizer(_equalizer);
        var meter = new MeteringSampleProvider(effect);
        meter.StreamVolume += OnStreamVolume;

        IWavePlayer? output = null;
        try
        {
            // Any failure while creating, initializing or starting the device is reported as a
            // device error.
            output = CreateOutput();
            output.Init(meter);
            output.PlaybackStopped += OnPlaybackStopped;
            output.Play();
        }
        catch (Exception ex)
        {
            if (output is not null)
            {
                output.PlaybackStopped -= OnPlaybackStopped;
                output.Dispose();
            }
            // Also ends a streaming service opened above.
            DetachOutput();
            throw new LightException(XmlMessageUtil.GetMessageAsAid(DEVICE_ERROR), ex);
        }

        lock (_sync)
        {
            // Output, effect and timer are published only once the device is playing, so Pause and
            // GetPosition never see a half-built chain.
            _output = output;
            _effect = effect;
            _state = PlayState.Playing;
            // The timer's state is this run's generation, which OnTimer compares against the
            // current one. At 100 ms it reports ten times a second.
            _timer = new Timer(OnTimer, generation, REPORT_INTERVAL, REPORT_INTERVAL);
        }
    }

    /// <summary>
    /// 一時停止と再開を切り替えます。
    /// </summary>
    public void Pause()
    {
        lock (_sync)
        {
            // Does nothing before Play has succeeded or after the output has been detached.
            if (_output is null)
            {
                return;
            }
            // Toggles between Playing and Paused. When Stopped, it does nothing.
            if (_state == PlayState.Playing)
            {
                _output.Pause();
                _state = PlayState.Paused;
            }
            else if (_state == PlayState.Paused)
            {
                _output.Play();
                _state = PlayState.Playing;
            }
        }
    }

    /// <summary>
    /// 再生を止めます。止まったことは通知先へ Stopped で知らせます。
    /// </summary>
    /// <remarks>
    /// 通知は今の処理が終わってから送り、それまでに次の音源が設定された時(次の曲へ進む時)は送らない。
    /// 送ると、待っている再生ループが止まったと見て次の曲を飛ばすため。
    /// </remarks>
    public void Stop()
    {
        int generation;
        lock (_sync)
        {
            // One increment invalidates the timer, streaming callbacks and any earlier queued
            // report at once.
            generation = ++_generation;
            _state = PlayState.Stopped;
        }
        DetachOutput();
        // The report is queued rather than sent inline. If a Set call or Play raises the
        // generation before it runs, the Stopped report is dropped.
        Post(() =>
        {
            lock (_sync)
            {
                if (generation == _generation)
                {
                    _postion?.Invoke(GetPosition(), _volume, PlayState.Stopped);
                }
            }
        });
    }

    /// <summary>
    /// 再生位置(Ticks)を変えます。位置を変えられない音源では何もしません。
    /// </summary>
    public void SetPostion(long ticks)
    {
        // Read once, so the checks and the seek use the same reader object.
        var reader = _reader;
        if (reader is not null && reader.CanSeek)
        {
            // ブロック境界に揃える
            var format = reader.WaveFormat;
            // Example: 1.00001 s in CD format (176,400 bytes/s, 4-byte blocks) gives 176,401
            // bytes, and the line below rounds that down to 176,400 so that no sample frame is
            // split.
            long position = (long)(TimeSpan.FromTicks(ticks).TotalSeconds * format.AverageBytesPerSecond);
            position -= position % format.BlockAlign;
            lock (_readLock)
            {
                // Holding _readLock keeps the move out of the middle of EffectSampleProvider.Read.
                // The clamp keeps the position between 0 and the stream length.
                reader.Position = Math.Clamp(position, 0, reader.Length);
            }
        }
    }

    public void SetVolume(float volume)
    {
        // Takes effect from the next buffer EffectSampleProvider reads, and no range check is
        // made.
        _volume = volume;
    }

    public float GetVolume()
    {
        return _volume;
    }

    /// <summary>
    /// パン(-1 左 ～ 1 右)を設定します。
    /// </summary>
    public void SetPan(float pan)
    {
        // Used from the next buffer. Values outside -1 to 1 are not clamped here.
        _pan = pan;
    }

    public float GetPan()
    {
        return _pan;
    }

    /// <summary>
    /// イコライザーを設定し、EqualizerChanged で知らせます。
    /// </summary>
    public void SetEqualizer(EqualizerBandModel value, EqualizerSetting setting)
    {
        // Stored so a later Play applies it, and pushed into the live chain when one exists.
        _equalizer = value;
        _effect?.SetEqualizer(value);
        // SpecialEffect becomes EqualizerIF.Sender and every other source becomes Other, which
        // tells listeners where the change came from.
        EqualizerChanged?.Invoke(this, new EqualizerChangedEventArgs
        {
            Setting = setting == EqualizerSetting.SpecialEffect ? EqualizerChangedEventArgs.EqualizerIF.Sender : EqualizerChangedEventArgs.EqualizerIF.Other,
            NewValue = value
        });
    }

    public EqualizerBandModel? GetEqualizer()
    {
        return _equalizer;
    }

    /// <summary>
    /// MP3 ストリーミングを始め、最初の音が届くまで待ちます。
    /// </summary>
    /// <returns>音のバッファ。待っている間に音源が変わった時は null</returns>
    private async Task<BufferedWaveProvider?> OpenStreaming(string url, int generation)
    {
        var service = new MP3StreamingService();
        // 止めた後に届く古いストリーミングの通知は捨てる
        service.BufferingEvent += (sender, e) =>
        {
            if (generation == _generation)
            {
                BufferingEvent?.Invoke(this, e);
            }
        };
        service.ArtistTitleChangeEvent += (sender, e) =>
        {
            if (generation == _generation)
            {
                ArtistTitleChangeEvent?.Invoke(this, e);
            }
        };
        lock (_sync)
        {
            // Published so that DetachOutput can end the service even while Play is still waiting
            // here.
            _streaming = service;
        }
        var task = Task.Run(() => service.StreamMp3(url));
        // Polls every 100 ms until the service has audio ready or the streaming task ends by
        // itself, for example by failing.
        while (!service.Initialized && !task.IsCompleted)
        {
            await Task.Delay(REPORT_INTERVAL);
        }
        // A Stop or a new source during the wait wins: the service is ended and Play receives
        // null.
        if (generation != _generation)
        {
            service.EndStream();
            return null;
        }
        // Reaching here means the task has finished without producing audio.
        if (!service.Initialized)
        {
            DetachOutput();
            // 接続できなかった時は StreamMp3 の例外をそのまま投げる
            await task;
            // Reached only when the task finished without faulting, because a faulted task
            // rethrows on the await above.
            throw new LightException(XmlMessageUtil.GetMessageAsAid(STREAMING_ERROR));
        }
        // Later failures of the running stream become PlayingException, but only while this run is
        // still the current one.
        _ = task.ContinueWith(t =>
        {
            if (generation == _generation)
            {
                RaisePlayingException(t.Exception!.InnerException!);
            }
        }, TaskContinuationOptions.OnlyOnFaulted);
        return service.GetBufferedWaveProvider();
    }

    /// <summary>
    /// 設定の出力デバイスを作り、InternalDataModel.CurrentDevice に記録します。
    /// </summary>
    private static IWavePlayer CreateOutput()
    {
        // Settings are read on every Play, so a device change applies from the next track.
        var setting = SettingUtil<SettingModel>.GetInstance().Setting;
        var kind = setting.GetDevice();
        IWavePlayer output;
        switch (kind)
        {
            case SettingModel.PlayDevice.ASIO:
                output = new AsioOut(setting.DeviceSetting!.DeviceName);
                break;
            case SettingModel.PlayDevice.WASAPI:
                {
                    var wasapi = (WasapiSetting)setting.DeviceSetting!;
                    // The enumerator is needed only to look up the device by ID and is disposed
                    // when the block ends.
                    using var enumerator = new MMDeviceEnumerator();
                    // The true argument selects event-driven WASAPI. Share mode and latency come
                    // from the setting.
                    output = new WasapiOut(enumerator.GetDevice(wasapi.ID),
                        wasapi.IsExclusive ? AudioClientShareMode.Exclusive : AudioClientShareMode.Shared, true, wasapi.Latency);
                }
                break;
            case SettingModel.PlayDevice.DirectSound:
                var directSound = (DirectSoundSetting)setting.DeviceSetting!;
                // A missing GUID falls back to the default DirectSound playback device.
                output = new DirectSoundOut(directSound.DeviceGuid ?? DirectSoundOut.DSDEVID_DefaultPlayback, directSound.Latency);
                break;
            default:
                // 設定がない時はウェーブマッパー(-1)。番号は起動時に見つけたデバイスから名前で引く
                output = new WaveOutEvent
                {
                    DeviceNumber = AudioDeviceUtil.GetDevice<WaveOutDevice>(setting)?.DeviceNumber
                        ?? (setting.DeviceSetting as WaveOutSetting)?.DeviceNumber ?? InternalDataModel.WAVEOUT_DEFAULT
                };
                break;
        }
        RecordDevice(kind);
        return output;
    }

    /// <summary>
    /// 使う出力デバイスの種類を InternalDataModel.CurrentDevice に記録します(設定がない時は WaveOut)。
    /// </summary>
    private static void RecordDevice(SettingModel.PlayDevice kind)
    {
        // NoSetting is recorded as WaveOut because that case opens WaveOutEvent. Every other kind
        // is cast by value into InternalDataModel.PlayDevice.
        InternalDataService.GetInstance().DataModel.CurrentDevice = kind == SettingModel.PlayDevice.NoSetting
            ? InternalDataModel.PlayDevice.WaveOut : (InternalDataModel.PlayDevice)kind;
    }

    /// <summary>
    /// 出力デバイス・位置の通知・ストリーミングを黙って止めます。
    /// </summary>
    private void DetachOutput()
    {
        IWavePlayer? output;
        Timer? timer;
        MP3StreamingService? streaming;
        lock (_sync)
        {
            // Fields are cleared under the lock and the objects disposed afterwards, so no dispose
            // call runs while _sync is held. OnTimer and OnPlaybackStopped also take _sync.
            output = _output;
            _output = null;
            timer = _timer;
            _timer = null;
            streaming = _streaming;
            _streaming = null;
        }
        timer?.Dispose();
        if (output is not null)
        {
            // Unsubscribing first keeps OnPlaybackStopped from running for this deliberate stop.
            output.PlaybackStopped -= OnPlaybackStopped;
            output.Dispose();
        }
        streaming?.EndStream();
    }

    /// <summary>
    /// 再生を黙って止め、音源を閉じます。
    /// 出力デバイスは Play で開くが、音源を変えた直後の表示のため、使うデバイスの種類をここで記録します。
    /// </summary>
    private void CloseSource()
    {
        RecordDevice(SettingUtil<SettingModel>.GetInstance().Setting.GetDevice());
        lock (_sync)
        {
            // Invalidates callbacks from the old run before its output is torn down.
            _generation++;
            _state = PlayState.Stopped;
            _ended = false;
        }
        // The output is stopped before the reader is disposed, so the device is no longer pulling
        // samples from it.
        DetachOutput();
        WaveStream? reader;
        IDisposable? owner;
        lock (_sync)
        {
            reader = _reader;
            owner = _readerOwner;
            _reader = null;
            _readerOwner = null;
            _effect = null;
            _streamingUrl = null;
            _url = null;
            _isInternet = false;
        }
        // The reader goes first, then the owner it reads from: the file stream, the PCM stream or
        // the AAC helper.
        reader?.Dispose();
        owner?.Dispose();
    }

    /// <summary>
    /// 再生位置(Ticks)。_sync の中で呼ぶ
    /// </summary>
    private double GetPosition()
    {
        if (_ended)
        {
            // 最後まで再生した時は長さを返し、曲の終わりと分かるようにする
            return _reader?.TotalTime.Ticks ?? 0;
        }
        if (_reader is not null)
        {
            long length = _reader.TotalTime.Ticks;
            lock (_readLock)
            {
                // 読み終えても出力デバイスが鳴らし終えるまでは、長さに届かない位置にしておく
                return length > 0 ? Math.Min(_reader.CurrentTime.Ticks, length - 1) : _reader.CurrentTime.Ticks;
            }
        }
        if (_effect is not null)
        {
            // ストリーミングは流した量から求める
            var format = _effect.WaveFormat;
            // Example: 882,000 samples at 44.1 kHz stereo are 882,000 / 88,200 = 10 seconds. The
            // format is the one after mono has been widened to stereo.
            return TimeSpan.FromSeconds((double)_effect.SamplesRead / (format.SampleRate * format.Channels)).Ticks;
        }
        return 0;
    }

    private void OnTimer(object? state)
    {
        lock (_sync)
        {
            // Ticks from an earlier run are ignored. The callback runs on a pool thread while
            // _sync is held.
            if ((int)state! == _generation)
            {
                _postion?.Invoke(GetPosition(), _volume, _state);
            }
        }
    }

    private void OnStreamVolume(object? sender, StreamVolumeEventArgs e)
    {
        // Listeners receive a copy of the peak array, one value per channel.
        LevelMeter?.Invoke(this, new LevelMeterEventArgs { Meters = (float[])e.MaxSampleValues.Clone() });
    }

    /// <summary>
    /// 出力デバイスが止まった時。最後まで再生した時は位置を長さにして Playing のまま知らせ、
    /// 再生ループが次の曲へ進めるようにする(長さのないインターネットの音源とエラーは停止)
    /// </summary>
    private void OnPlaybackStopped(object? sender, StoppedEventArgs e)
    {
        bool stop;
        lock (_sync)
        {
            // Ignores events from an output that has already been replaced or cleared.
            if (sender != _output)
            {
                return;
            }
            // An error or an internet source means stopping. A local or CD source that ran out
            // sets _ended instead, so the timer keeps reporting Playing with the full length.
            stop = e.Exception is not null || _isInternet;
            _ended = !stop;
        }
        if (stop)
        {
            Stop();
        }
        // After an error both happen: a Stopped report is queued and then the PlayingException.
        if (e.Exception is not null)
        {
            RaisePlayingException(e.Exception);
        }
    }

    /// <summary>
    /// PlayingException を画面スレッドで起こします。
    /// </summary>
    private void RaisePlayingException(Exception ex)
    {
        // A LightException is passed on as it is. Anything else is wrapped with the playing-error
        // message.
        var lightException = ex as LightException ?? new LightException(XmlMessageUtil.GetMessageAsAid(PLAYING_ERROR), ex);
        Post(() => PlayingException?.Invoke(this, new PlayingExceptionEventArgs { LightException = lightException }));
    }

    /// <summary>
    /// 今の処理の後で、画面スレッド(無い時はスレッドプール)で実行します。
    /// </summary>
    private void Post(Action action)
    {
        // The current context is preferred over the one saved by Play. Either way the action is
        // queued and never run inline.
        var context = SynchronizationContext.Current ?? _context;
        if (context is not null)
        {
            context.Post(_ => action(), null);
        }
        else
        {
            ThreadPool.QueueUserWorkItem(_ => action());
        }
    }

    /// <summary>
    /// 音量・パン・10 バンドのイコライザーをかける
    /// </summary>
    private sealed class EffectSampleProvider(AudioPlayer player, ISampleProvider source) : ISampleProvider
    {
        /// <summary>バンドの中心周波数(H70 … H16K)</summary>
        private static readonly float[] FREQUENCIES = [70, 180, 320, 600, 1000, 3000, 6000, 12000, 14000, 16000];

        /// <summary>ピーキングフィルターの Q</summary>
        private const float EQUALIZER_Q = 1.0f;

        /// <summary>チャンネルごとのフィルター(フラットの時は null)</summary>
        private volatile BiQuadFilter[][]? _filters;

        /// <summary>流したサンプル数(全チャンネル)</summary>
        public long SamplesRead;

        /// <summary>
        /// Same format as the source. Because mono is widened before this stage, there are always
        /// at least two channels here.
        /// </summary>
        public WaveFormat WaveFormat => source.WaveFormat;

        /// <summary>
        /// 0dB のバンドとナイキスト周波数以上のバンドは使わない
        /// </summary>
        public void SetEqualizer(EqualizerBandModel? value)
        {
            if (value is null)
            {
                // Null turns the equalizer off. Read picks this up from its next buffer because
                // _filters is volatile.
                _filters = null;
                return;
            }
            // Index b of gains matches band b of FREQUENCIES.
            double[] gains = [value.H70, value.H180, value.H320, value.H600, value.H1K, value.H3K, value.H6K, value.H12K, value.H14K, value.H16K];
            int sampleRate = WaveFormat.SampleRate;
            var filters = new BiQuadFilter[WaveFormat.Channels][];
            // Each channel gets its own filter objects, because a biquad carries state over from
            // the previous samples.
            for (int ch = 0; ch < filters.Length; ch++)
            {
                // Example: at 22,050 Hz the limit is 11,025 Hz, so the 12K, 14K and 16K bands are
                // left out even when they are set.
                filters[ch] = [.. Enumerable.Range(0, FREQUENCIES.Length)
                    .Where(b => gains[b] != 0 && FREQUENCIES[b] < sampleRate / 2f)
                    .Select(b => BiQuadFilter.PeakingEQ(sampleRate, FREQUENCIES[b], EQUALIZER_Q, (float)gains[b]))];
            }
            // When every band is 0 dB or above the limit, null lets Read skip filtering
            // altogether.
            _filters = filters.All(f => f.Length == 0) ? null : filters;
        }

        public int Read(float[] buffer, int offset, int count)
        {
            int read;
            // Reading under _readLock keeps SetPostion from moving the reader in the middle of a
            // read.
            lock (player._readLock)
            {
                read = source.Read(buffer, offset, count);
            }
            // Read into a local once, so a SetEqualizer during this buffer takes effect on the
            // next one.
            var filters = _filters;
            int channels = WaveFormat.Channels;
            float volume = player._volume;
            float pan = player._pan;
            // パンは反対側を絞る(-1 で右が 0、1 で左が 0)
            float left = volume * (pan > 0 ? 1 - pan : 1);
            // Example: volume 0.8 and pan 0.5 give left 0.4 and right 0.8.
            float right = volume * (pan < 0 ? 1 + pan : 1);
            for (int i = 0; i < read; i++)
            {
                // Samples are interleaved: with two channels, even indexes are left and odd
                // indexes are right.
                int ch = i % channels;
                float sample = buffer[offset + i];
                if (filters is not null)
                {
                    foreach (var filter in filters[ch])
                    {
                        sample = filter.Transform(sample);
                    }
                }
                // Channels after the second get volume only, with no pan.
                buffer[offset + i] = sample * (ch == 0 ? left : ch == 1 ? right : volume);
            }
            // Added atomically. GetPosition turns this running total into the streaming position.
            Interlocked.Add(ref SamplesRead, read);
            return read;
        }
    }
}

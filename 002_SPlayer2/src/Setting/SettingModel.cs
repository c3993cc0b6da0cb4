using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using SPlayer2.Model;
using static SPlayer2.Model.Define;
using SPlayer2.Model.EqualizerData;
using SPlayer2.Model.History;
using SPlayer2.Model.PlayList;
using SPlayer2.Model.RadioBrowser;
using SPlayer2.Setting.Sound;
using static SPlayer2.Util.ColorChangeUtil;

namespace SPlayer2.Setting;

/// <summary>
/// 設定情報のXMLファイルの定義
/// </summary>
public class SettingModel
{
    /// <summary>
    /// 選択中デバイス情報の拡張
    /// </summary>
    public enum PlayDevice: uint
    {
        /// <summary>
        /// Zero doubles as the "nothing saved" value, which GetDevice returns when DeviceSetting is
        /// null. The gaps of ten leave room between driver kinds.
        /// </summary>
        NoSetting    = 0,
        WaveOut      = 10,
        DirectSound  = 20,
        WASAPI       = 30,
        ASIO         = 40
    }

    #region 旧バージョン対応用

    /// <summary>
    /// 画面の横幅（旧バージョン用）
    /// </summary>
    public double? WindowWidth { get; set; }

    /// <summary>
    /// 画面の高（旧バージョン用）
    /// </summary>
    public double? WindowHeight { get; set; }

    /// <summary>
    /// フルスクリーンにしない状態に戻すための画面の横幅（旧バージョン用）
    /// </summary>
    public double? WindowBakWidth { get; set; }
    #endregion

    #region 画面設定
    /// <summary>
    /// フルスクリーンフラグ
    /// </summary>
    public bool? IsWindowMaximum { get; set; }

    /// <summary>
    /// コンパクトモードかどうか
    /// </summary>
    public bool? IsCompactMode { get; set; }

    #region ボリューム

    /// <summary>
    /// 音量
    /// </summary>
    public double? Volume { get; set; }

    /// <summary>
    /// ミュートフラグ
    /// </summary>
    public bool IsMute { get; set; }

    /// <summary>
    /// ミュート前の音量（ミュート解除で音量に復元する値）
    /// </summary>
    public double? MuteBeforeVolume { get; set; }

    #endregion
    #endregion

    #region 音声出力設定

    /// <summary>
    /// 出力デバイス
    /// </summary>
    public AbstractDriverSetting? DeviceSetting { get; set; }

    #endregion

    #region システム設定
    /// <summary>
    /// 言語指定
    /// </summary>
    public string? Language { get; set; }

    /// <summary>
    /// 相対パス指定可否フラグ
    /// </summary>
    public bool IsEnableRelativePath { get; set; }

    /// <summary>
    /// バックグラウンド時、システムの休止状態を防ぐ
    /// </summary>
    public bool IsPreventSleep { get; set; }
    #endregion

    #region プレイリスト関連

    /// <summary>
    /// プレイリスト（要素）
    /// </summary>
    [XmlArrayItem(typeof(AbstractPlayItem))]
    [XmlArrayItem(typeof(AbstractEffectItem))]
    [XmlArrayItem(typeof(PlayCdItem))]
    [XmlArrayItem(typeof(PlayFileItem))]
    [XmlArrayItem(typeof(PlayInternetItem))]
    [XmlArrayItem(typeof(EffectBalanceItem))]
    [XmlArrayItem(typeof(EffectEqualizerItem))]
    [XmlArrayItem(typeof(EffectJumpItem))]
    [XmlArrayItem(typeof(EffectPauseItem))]
    [XmlArrayItem(typeof(EffectVolumeItem))]
    public List<AbstractItem>? Items { get; set; }

    /// <summary>
    /// 選択中の楽曲(track番号)
    /// </summary>
    public uint? SelectedTrackNo { get; set; }

    /// <summary>
    /// イコライザ設定
    /// </summary>
    public EqualizerBandModel? MainEqualizer { get; set; }

    /// <summary>
    /// イコライザ有効化設定
    /// </summary>
    public bool IsEnabledEqualizer { get; set; }

    /// <summary>
    /// プレイリスト保存有無
    /// </summary>
    public bool IsSavePlaylist { get; set; }

    /// <summary>
    /// プレイリスト過去分保存
    /// </summary>
    public bool IsLoadPlaylist { get; set; }
    #endregion
    #region 色の設定

    /// <summary>
    /// カラーモード
    /// </summary>
    public Mode ColorMode { get; set; }

    #endregion

    #region 再生国設定
    /// <summary>
    /// 選択中国リスト
    /// </summary>
    public List<CountryModel>? SaveCountry { get; set; }

    /// <summary>
    /// 再生条件地域
    /// </summary>
    public string? LastSelectedCountryValue { get; set; }
    #endregion

    /// <summary>
    /// アプリケーションテーマ
    /// </summary>
    public AppTheme ApplicationTheme { get; set; }

    #region 再生履歴

    /// <summary>
    /// ファイル履歴情報
    /// </summary>
    public HistoryList? Histories { get; set; }

    /// <summary>
    /// 再生回数
    /// </summary>
    public bool? IsEnablePlayCount { get; set; }

    #endregion
    #region お気に入り

    /// <summary>
    /// 登録お気に入りリスト
    /// </summary>
    public ObservableCollection<FavoriteModel>? FavoriteList { get; set; }

    #endregion

    #region メイン画面リストカラム

    /// <summary>
    /// メイン画面 No 列のカラム幅(数値・文字列)
    /// </summary>
    public string? MainWindowGridNoWidth { get; set; }

    /// <summary>
    /// メイン画面 アーティスト列のカラム幅(数値・文字列)
    /// </summary>
    public string? MainWindowGridArtistWidth { get; set; }

    /// <summary>
    /// メイン画面 タイトル列のカラム幅(数値・文字列)
    /// </summary>
    public string? MainWindowGridTitleWidth { get; set; }

    /// <summary>
    /// メイン画面 再生時間列のカラム幅(数値・文字列)
    /// </summary>
    public string? MainWindowGridPlayTimeWidth { get; set; }
    
    /// <summary>
    /// メイン画面 再生回数列のカラム幅(数値・文字列)
    /// </summary>
    public string? MainWindowGridPlayCountWidth { get; set; }

    #endregion

    #region お気に入り画面リストカラム

    /// <summary>
    /// お気に入り画面 アルバム列のカラム幅(数値・文字列)
    /// </summary>
    public string? FavoriteListAlbumWidth { get; set; }

    /// <summary>
    /// お気に入り画面 アーティスト列のカラム幅(数値・文字列)
    /// </summary>
    public string? FavoriteListArtistWidth { get; set; }

    /// <summary>
    /// お気に入り画面 タイトル列のカラム幅(数値・文字列)
    /// </summary>
    public string? FavoriteListTitleWidth { get; set; }

    /// <summary>
    /// お気に入り画面 再生時間列のカラム幅(数値・文字列)
    /// </summary>
    public string? FavoriteListPlayTimeWidth { get; set; }
    
    /// <summary>
    /// お気に入り画面 再生回数列のカラム幅(数値・文字列)
    /// </summary>
    public string? FavoriteListPlayCountWidth { get; set; }

    #endregion
    
    /// <summary>
    /// 現在選択中デバイス取得メソッド
    /// </summary>
    /// <returns>選択中デバイス（登録がない場合は、<see cref="PlayDevice.NoSetting" />を返却）</returns>
    public PlayDevice GetDevice()
    {
        // The driver kind is taken from the runtime type of the stored setting, not from a saved
        // enum, so the XML only has to carry the derived class.
        if (DeviceSetting != null)
        {
            // Test order matters only if setting classes ever derive from each other; as shown
            // they are siblings of AbstractDriverSetting.
            if (DeviceSetting is AsioSetting)
            {
                return PlayDevice.ASIO;
            }
            else if (DeviceSetting is WasapiSetting)
            {
                return PlayDevice.WASAPI;
            }
            else if (DeviceSetting is DirectSoundSetting)
            {
                return PlayDevice.DirectSound;
            }

            // Every other subtype ends up here, including WaveOutSetting and a plain
            // AbstractDriverSetting instance, since that base class is not abstract and can be
            // deserialised.
            return PlayDevice.WaveOut;
        }
        else
        {
            // No saved device; callers receive NoSetting (0) rather than null.
            return PlayDevice.NoSetting;
        }
    }
}

/*
 * Runs the settings dialog. LoadedCommand fills the view model with the device lists, pulldown
 * choices, language and the sleep and play-count flags. ContentRenderedCommand then copies the
 * stored device choice, latency, playlist, color and theme settings into it.
 * AudioDeviceSelectionChangeCommand opens the panel for the chosen output type and picks a first
 * device when none is selected, and OkCommandCanExecute enables OK only while that selection
 * exists. OkCommand writes the view model back into the shared SettingUtil<SettingModel> instance,
 * applies a changed theme, saves and closes, while CancelCommand closes without saving.
 * ClearPlayCountCommand asks for confirmation before clearing the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using RalneNex.Controller;
using RalneNex.Util;
using RalneNex.View.Trigger.Dialog;
using SPlayer2.Model;
using SPlayer2.Model.OutDevice;
using SPlayer2.Service;
using SPlayer2.Setting;
using SPlayer2.Setting.Sound;
using SPlayer2.Util;
using SPlayer2.View;
using SPlayer2.ViewModel;

namespace SPlayer2.Control;

/// <summary>
/// 設定画面コントローラクラス
/// </summary>
internal class SettingWindowController : AbstractController<SettingWindowViewModel>
{
    #region 定数

    /// <summary>
    /// プルダウンの初期選択位置
    /// </summary>
    private const int DEFALT_SELECT_INDEX = 0;

    /// <summary>
    /// DirectSoundの遅延デフォルト値
    /// </summary>
    private const int DIRECTSOUND_LATENCY = 300;
    /// <summary>
    /// WASAPIの遅延デフォルト値
    /// </summary>
    private const int WASAPI_LATENCY = 300;

    #region リソース参照 - 文字列テーブル

    /// <summary>
    /// Resource keys passed to XmlMessageUtil.GetMessageAsAid to get the display titles of the four
    /// output types in the playback device pulldown.
    /// </summary>
    private const string SETTINGWINDOW_CONTROLLER_OUTWAVE = "SettingWindowControllerOutWave";
    private const string SETTINGWINDOW_CONTROLLER_OUTDS = "SettingWindowControllerOutDS";
    private const string SETTINGWINDOW_CONTROLLER_OUTWASAPI = "SettingWindowControllerOutWasapi";
    private const string SETTINGWINDOW_CONTROLLER_OUTASIO = "SettingWindowControllerOutAsio";

    /// <summary>
    /// Resource keys for the labels of the ten color modes offered in ColorList.
    /// </summary>
    private const string SETTINGWINDOW_COLOR_STANDARD = "SettingWindowControllerDefaultColor";
    private const string SETTINGWINDOW_COLOR_STANDARD2 = "SettingWindowControllerDefaultColor2";
    private const string SETTINGWINDOW_COLOR_ACCENT1 = "SettingWindowControllerAccentColor1";
    private const string SETTINGWINDOW_COLOR_ACCENT2 = "SettingWindowControllerAccentColor2";
    private const string SETTINGWINDOW_COLOR_GREEN1 = "SettingWindowControllerGreen1";
    private const string SETTINGWINDOW_COLOR_GREEN2 = "SettingWindowControllerGreen2";
    private const string SETTINGWINDOW_COLOR_ORANGE1 = "SettingWindowControllerOrange1";
    private const string SETTINGWINDOW_COLOR_ORANGE2 = "SettingWindowControllerOrange2";
    private const string SETTINGWINDOW_COLOR_SKYBLUE1 = "SettingWindowControllerSkyBlue1";
    private const string SETTINGWINDOW_COLOR_SKYBLUE2 = "SettingWindowControllerSkyBlue2";

    /// <summary>
    /// Resource keys for the labels of the three application themes in ThemeList.
    /// </summary>
    private const string SETTINGWINDOW_THEME_AUTO = "SettingWindowControllerThemeAuto";
    private const string SETTINGWINDOW_THEME_LIGHT = "SettingWindowControllerThemeLight";
    private const string SETTINGWINDOW_THEME_DARK = "SettingWindowControllerThemeDark";

    /// <summary>
    /// Resource keys for the confirmation question and the completion message shown by
    /// ClearPlayCountCommand.
    /// </summary>
    private const string SETTINGWINDOW_CLEAR_PLAYCOUNT_QUESTION = "SettingWindowControllerClearPlayCountQuestion";
    private const string SETTINGWINDOW_CLEARED_PLAYCOUNT = "SettingWindowControllerClearedPlayCount";

    #endregion

    #endregion

    #region イベントリスナ

    /// <summary>
    /// 設定画面ロード時のイベントリスナです。
    /// </summary>
    /// <returns></returns>
    public void LoadedCommand()
    {
        // 端末のデバイス情報を取得
        InternalDataModel dataModel = InternalDataService.GetInstance().DataModel;

        // デバイス情報をバインディング
        ViewModel.WaveOutDevices = dataModel.WaveOutDevices;
        // These lists come from InternalDataModel, which the start-up controller fills once in the
        // first process. AudioDeviceSelectionChangeCommand takes index 0 of them as the default
        // selection.
        ViewModel.DirectSoundOutDevices = dataModel.DirectSoundOutDevices;
        ViewModel.WasapiOutDevices = dataModel.WasapiOutDevices;
        ViewModel.AsioOutDevices = dataModel.AsioOutDevices;

        // 再生デバイスの一覧を作成
        List<AudioDeviceItem> ai = new List<AudioDeviceItem>
        {
            new()
            {
                // Each entry's Value is what AudioValue binds to, so the pulldown can only hold
                // these four values. NoSetting is never offered here.
                Value = SettingModel.PlayDevice.WaveOut,
                Title = XmlMessageUtil.GetMessageAsAid(SETTINGWINDOW_CONTROLLER_OUTWAVE)
            },
            new()
            {
                Value = SettingModel.PlayDevice.DirectSound,
                Title = XmlMessageUtil.GetMessageAsAid(SETTINGWINDOW_CONTROLLER_OUTDS)
            },
            new()
            {
                Value = SettingModel.PlayDevice.WASAPI,
                Title = XmlMessageUtil.GetMessageAsAid(SETTINGWINDOW_CONTROLLER_OUTWASAPI)
            },
            new()
            {
                Value = SettingModel.PlayDevice.ASIO,
                Title = XmlMessageUtil.GetMessageAsAid(SETTINGWINDOW_CONTROLLER_OUTASIO)
            }
        };

        // The order of this list is the order the output types appear in the pulldown.
        ViewModel.AudioDevices = ai;

        // 言語の一覧を作る
        ViewModel.Languages = XmlMessageUtil.GetLanguages().Values.ToList();

        // The same settings singleton is read here and in ContentRenderedCommand, and written back
        // in OkCommand. Nothing in this dialog saves it except OkCommand.
        SettingUtil<SettingModel> su = SettingUtil<SettingModel>.GetInstance();

        ViewModel.SelectedLanguageLabel = su.Setting.Language;
        ViewModel.IsPreventSleep = su.Setting.IsPreventSleep;
        // A null IsEnablePlayCount maps to false. OkCommand always writes a non-null value back,
        // so after one OK the stored value is set.
        if (su.Setting.IsEnablePlayCount.HasValue)
        {
            ViewModel.IsEnablePlayCount = su.Setting.IsEnablePlayCount.Value;
        }
        else
        {
            //互換性対応
            ViewModel.IsEnablePlayCount = false;
        }

        //アクセントカラーの送り方用の文字列リスト
        List<KeyValuePair<ColorChangeUtil.Mode, string>> modeList = new List<KeyValuePair<ColorChangeUtil.Mode, string>>
        {
            new KeyValuePair<ColorChangeUtil.Mode, string>(
                ColorChangeUtil.Mode.Mode0, XmlMessageUtil.GetMessageAsAid(SETTINGWINDOW_COLOR_STANDARD)),
            new KeyValuePair<ColorChangeUtil.Mode, string>(
                ColorChangeUtil.Mode.Mode3, XmlMessageUtil.GetMessageAsAid(SETTINGWINDOW_COLOR_STANDARD2)),
            new KeyValuePair<ColorChangeUtil.Mode, string>(
                ColorChangeUtil.Mode.Mode1, XmlMessageUtil.GetMessageAsAid(SETTINGWINDOW_COLOR_ACCENT1)),
            new KeyValuePair<ColorChangeUtil.Mode, string>(
                ColorChangeUtil.Mode.Mode2, XmlMessageUtil.GetMessageAsAid(SETTINGWINDOW_COLOR_ACCENT2)),
            new KeyValuePair<ColorChangeUtil.Mode, string>(
                ColorChangeUtil.Mode.Mode4, XmlMessageUtil.GetMessageAsAid(SETTINGWINDOW_COLOR_GREEN1)),
            new KeyValuePair<ColorChangeUtil.Mode, string>(
                ColorChangeUtil.Mode.Mode5, XmlMessageUtil.GetMessageAsAid(SETTINGWINDOW_COLOR_GREEN2)),
            new KeyValuePair<ColorChangeUtil.Mode, string>(
                ColorChangeUtil.Mode.Mode6, XmlMessageUtil.GetMessageAsAid(SETTINGWINDOW_COLOR_ORANGE1)),
            new KeyValuePair<ColorChangeUtil.Mode, string>(
                ColorChangeUtil.Mode.Mode7, XmlMessageUtil.GetMessageAsAid(SETTINGWINDOW_COLOR_ORANGE2)),
            new KeyValuePair<ColorChangeUtil.Mode, string>(
                ColorChangeUtil.Mode.Mode8, XmlMessageUtil.GetMessageAsAid(SETTINGWINDOW_COLOR_SKYBLUE1)),
            new KeyValuePair<ColorChangeUtil.Mode, string>(
                ColorChangeUtil.Mode.Mode9, XmlMessageUtil.GetMessageAsAid(SETTINGWINDOW_COLOR_SKYBLUE2))
        };
        // The key order (Mode0, Mode3, Mode1, Mode2, Mode4 and on) sets the display order. It is
        // not the numeric order of the enum, so the pulldown position of an entry says nothing
        // about its mode value.
        ViewModel.ColorList = modeList;

        //アプリテーマの文字列リスト
        List<KeyValuePair<Model.Define.AppTheme, string>> appThemeList = new List<KeyValuePair<Model.Define.AppTheme, string>>
        {
            new KeyValuePair<Model.Define.AppTheme, string>(
                Model.Define.AppTheme.Auto, XmlMessageUtil.GetMessageAsAid(SETTINGWINDOW_THEME_AUTO)),
            new KeyValuePair<Model.Define.AppTheme, string>(
                Model.Define.AppTheme.Light, XmlMessageUtil.GetMessageAsAid(SETTINGWINDOW_THEME_LIGHT)),
            new KeyValuePair<Model.Define.AppTheme, string>(
                Model.Define.AppTheme.Dark, XmlMessageUtil.GetMessageAsAid(SETTINGWINDOW_THEME_DARK))
        };
        // The theme list only supplies labels. The selected value is set from the stored setting
        // in ContentRenderedCommand.
        ViewModel.ThemeList = appThemeList;
    }

    /// <summary>
    /// 設定画面表示時のイベントリスナです。
    /// </summary>
    /// <returns></returns>
    public void ContentRenderedCommand()
    {
        // Restores the stored values after LoadedCommand has supplied the lists the selections
        // refer to.
        SettingUtil<SettingModel> su = SettingUtil<SettingModel>.GetInstance();

        SettingModel.PlayDevice value = su.Setting.GetDevice();
        // With NoSetting, AudioValue keeps whatever value the view model already holds, so no
        // output type is forced into the pulldown.
        if (value != SettingModel.PlayDevice.NoSetting)
        {
            ViewModel.AudioValue = value;
        }

        // Only the device of the stored output type is restored. The other three selections are
        // not touched here, so if the user switches type they get the index-0 default from
        // AudioDeviceSelectionChangeCommand.
        switch (value)
        {
            case SettingModel.PlayDevice.WaveOut:
                ViewModel.SelectedWaveOut = AudioDeviceUtil.GetDevice<WaveOutDevice>(su.Setting);
                break;
            case SettingModel.PlayDevice.DirectSound:
                ViewModel.SelectedDirectSoundOut = AudioDeviceUtil.GetDevice<DirectSoundOutDevice>(su.Setting);
                // Latency is restored only when the stored DeviceSetting really is a
                // DirectSoundSetting. Otherwise DirectSoundOutLatency keeps its current value.
                if (su.Setting.DeviceSetting is DirectSoundSetting ds)
                {
                    ViewModel.DirectSoundOutLatency = ds.Latency;
                }
                break;
            case SettingModel.PlayDevice.WASAPI:
                ViewModel.SelectedWasapiOut = AudioDeviceUtil.GetDevice<WasapiOutDevice>(su.Setting);
                // The WASAPI latency and exclusive flag are read from the same object. A
                // DeviceSetting of another type leaves both unchanged.
                if (su.Setting.DeviceSetting is WasapiSetting ws)
                {
                    ViewModel.WasapiOutLatency = ws.Latency;
                    ViewModel.IsWasapiOutExclucive = ws.IsExclusive;
                }
                break;
            case SettingModel.PlayDevice.ASIO:
                ViewModel.SelectedAsioOut = AudioDeviceUtil.GetDevice<AsioOutDevice>(su.Setting);
                break;
            default:
                break;
        }

        // These flags, the color mode and the theme are restored whatever the output type is.
        ViewModel.IsEnableRelativePath = su.Setting.IsEnableRelativePath;
        ViewModel.IsSavePlaylist = su.Setting.IsSavePlaylist;
        ViewModel.IsLoadPlaylist = su.Setting.IsLoadPlaylist;
        ViewModel.ColorMode = su.Setting.ColorMode;

        // OkCommand compares this value with the edited one to decide whether to switch the
        // running theme.
        ViewModel.ApplicationTheme = su.Setting.ApplicationTheme;
    }

    /// <summary>
    /// 再生デバイスプルダウンが変更された場合の動作です。
    /// </summary>
    /// <returns></returns>
    public void AudioDeviceSelectionChangeCommand()
    {
        #region 拡張パネルの表示制御

        // Exactly one expander is opened, the one for the chosen output type. An unknown or
        // NoSetting value closes all four.
        switch (ViewModel.AudioValue)
        {
            case SettingModel.PlayDevice.WaveOut:
                ViewModel.IsWaveOutExpander = true;
                ViewModel.IsDirectSoundOutExpander = false;
                ViewModel.IsWasapiOutExpander = false;
                ViewModel.IsAsioOutExpander = false;

                // The first device is picked only when nothing is selected yet and the list has
                // entries. With an empty or null list the selection stays null, and
                // OkCommandCanExecute keeps OK disabled for this type.
                if (ViewModel.SelectedWaveOut == null && ViewModel.WaveOutDevices != null && ViewModel.WaveOutDevices.Count > 0)
                {
                    ViewModel.SelectedWaveOut = ViewModel.WaveOutDevices[DEFALT_SELECT_INDEX];
                }

                break;
            case SettingModel.PlayDevice.DirectSound:
                ViewModel.IsWaveOutExpander = false;
                ViewModel.IsDirectSoundOutExpander = true;
                ViewModel.IsWasapiOutExpander = false;
                ViewModel.IsAsioOutExpander = false;

                if (ViewModel.SelectedDirectSoundOut == null && ViewModel.DirectSoundOutDevices != null && ViewModel.DirectSoundOutDevices.Count > 0)
                {
                    ViewModel.SelectedDirectSoundOut = ViewModel.DirectSoundOutDevices[DEFALT_SELECT_INDEX];

                    // The latency is reset to 300 only together with the automatic device pick. A
                    // device the user already selected keeps its latency when they switch back to
                    // DirectSound.
                    ViewModel.DirectSoundOutLatency = DIRECTSOUND_LATENCY;
                }
                break;
            case SettingModel.PlayDevice.WASAPI:
                ViewModel.IsWaveOutExpander = false;
                ViewModel.IsDirectSoundOutExpander = false;
                ViewModel.IsWasapiOutExpander = true;
                ViewModel.IsAsioOutExpander = false;

                if (ViewModel.SelectedWasapiOut == null && ViewModel.WasapiOutDevices != null && ViewModel.WasapiOutDevices.Count > 0)
                {
                    ViewModel.SelectedWasapiOut = ViewModel.WasapiOutDevices[DEFALT_SELECT_INDEX];

                    // Same rule as DirectSound: WASAPI latency becomes 300 only when the first
                    // device is picked automatically. The exclusive flag is not reset.
                    ViewModel.WasapiOutLatency = WASAPI_LATENCY;
                }
                break;
            case SettingModel.PlayDevice.ASIO:
                ViewModel.IsWaveOutExpander = false;
                ViewModel.IsDirectSoundOutExpander = false;
                ViewModel.IsWasapiOutExpander = false;
                ViewModel.IsAsioOutExpander = true;

                if (ViewModel.SelectedAsioOut == null && ViewModel.AsioOutDevices != null && ViewModel.AsioOutDevices.Count > 0)
                {
                    // ASIO has no latency setting here, so only the driver is defaulted.
                    ViewModel.SelectedAsioOut = ViewModel.AsioOutDevices[DEFALT_SELECT_INDEX];
                }
                break;
            default:
                ViewModel.IsWaveOutExpander = false;
                ViewModel.IsDirectSoundOutExpander = false;
                ViewModel.IsWasapiOutExpander = false;
                ViewModel.IsAsioOutExpander = false;
                break;
        }
        #endregion
    }

    /// <summary>
    /// OKボタンクリック時のイベントリスナです。
    /// </summary>
    /// <returns></returns>
    public void OkCommand()
    {
        // IsOk is set before the settings are saved and the window is closed, so it is already
        // true when the close event is handled.
        ViewModel.IsOk = true;
        SettingUtil<SettingModel> su = SettingUtil<SettingModel>.GetInstance();

        // When the chosen type has no selected device, DeviceSetting is left as it was.
        // OkCommandCanExecute normally keeps OK disabled in that case.
        switch (ViewModel.AudioValue)
        {
            case SettingModel.PlayDevice.WaveOut:
                if (ViewModel.SelectedWaveOut != null)
                {
                    WaveOutSetting waveOutSetting = new WaveOutSetting
                    {
                        DeviceName = ViewModel.SelectedWaveOut.ProductName,
                        ProductGuid = ViewModel.SelectedWaveOut.ProductGuid,
                        DeviceNumber = ViewModel.SelectedWaveOut.DeviceNumber
                    };
                    // The whole DeviceSetting object is replaced, so values of the previously
                    // stored type are discarded. For example, a WASAPI latency is lost once
                    // WaveOut is saved.
                    su.Setting.DeviceSetting = waveOutSetting;
                }
                break;
            case SettingModel.PlayDevice.DirectSound:
                if (ViewModel.SelectedDirectSoundOut != null)
                {
                    DirectSoundSetting dsoundSetting = new DirectSoundSetting
                    {
                        DeviceName = ViewModel.SelectedDirectSoundOut.Description,
                        DeviceGuid = ViewModel.SelectedDirectSoundOut.DeviceGuid,
                        Latency = ViewModel.DirectSoundOutLatency
                    };
                    // The DirectSound device is stored by description and GUID. The start-up check
                    // matches it again by GUID only.
                    su.Setting.DeviceSetting = dsoundSetting;
                }
                break;
            case SettingModel.PlayDevice.WASAPI:
                if (ViewModel.SelectedWasapiOut != null)
                {
                    WasapiSetting wasapiSetting = new WasapiSetting
                    {
                        DeviceName = ViewModel.SelectedWasapiOut.DeviceFriendlyName,
                        ID = ViewModel.SelectedWasapiOut.ID,
                        Latency = ViewModel.WasapiOutLatency,
                        IsExclusive = ViewModel.IsWasapiOutExclucive
                    };
                    // The WASAPI endpoint is stored by ID, which the start-up check compares
                    // against the enumerated endpoints.
                    su.Setting.DeviceSetting = wasapiSetting;
                }
                break;
            case SettingModel.PlayDevice.ASIO:
                if (ViewModel.SelectedAsioOut != null)
                {
                    // ASIO stores only the driver name. The start-up check matches it by that name
                    // and test-opens the driver.
                    AsioSetting asioSetting = new AsioSetting
                    {
                        DeviceName = ViewModel.SelectedAsioOut.DriverName
                    };
                    su.Setting.DeviceSetting = asioSetting;
                }
                break;
            default:
                break;
        }

        su.Setting.IsEnableRelativePath = ViewModel.IsEnableRelativePath;
        su.Setting.IsPreventSleep = ViewModel.IsPreventSleep;

        su.Setting.Language = ViewModel.SelectedLanguageLabel;

        su.Setting.IsSavePlaylist = ViewModel.IsSavePlaylist;
        su.Setting.IsLoadPlaylist = ViewModel.IsLoadPlaylist;

        // IsEnablePlayCount is written as a plain bool, which replaces a null value from an older
        // settings file.
        su.Setting.IsEnablePlayCount = ViewModel.IsEnablePlayCount;

        su.Setting.ColorMode = ViewModel.ColorMode;

        // The comparison has to run before the stored theme is overwritten on the next line. If
        // that order were swapped, the two values would always be equal and a new theme would not
        // be applied until restart.
        if (ViewModel.ApplicationTheme != su.Setting.ApplicationTheme)
        {
            ThemeMode theme = ThemeChangeUtil.ChangeTheme(ViewModel.ApplicationTheme);
            Application.Current.ThemeMode = theme;
        }
        su.Setting.ApplicationTheme = ViewModel.ApplicationTheme;

        // The settings are persisted only on this path. Cancel and a window close that bypasses OK
        // leave the file unchanged.
        su.SaveSetting();
        RaiseCloseWindowEvent();
    }

    /// <summary>
    /// OKボタンのコマンド活性チェック用メソッドです。
    /// </summary>
    /// <returns>ボタン活性：true、非活性：false</returns>
    public bool OkCommandCanExecute()
    {
        // OK is enabled only when the chosen output type has a selected device. NoSetting or any
        // other value keeps OK disabled.
        switch (ViewModel.AudioValue)
        {
            case SettingModel.PlayDevice.WaveOut:
                if (ViewModel.SelectedWaveOut != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case SettingModel.PlayDevice.DirectSound:
                if (ViewModel.SelectedDirectSoundOut != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case SettingModel.PlayDevice.WASAPI:
                if (ViewModel.SelectedWasapiOut != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case SettingModel.PlayDevice.ASIO:
                if (ViewModel.SelectedAsioOut != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            default:
                return false;
        }
    }

    /// <summary>
    /// Cancelボタンクリック時のイベントリスナです。
    /// </summary>
    /// <returns></returns>
    public void CancelCommand()
    {
        // IsOk false tells the caller the edits were dropped. No setting is written or saved.
        ViewModel.IsOk = false;
        RaiseCloseWindowEvent();
    }

    /// <summary>
    /// 再生回数クリア
    /// </summary>
    /// <returns></returns>
    public async Task ClearPlayCountCommand()
    {
        // ダイアログ(はい・いいえ)の表示
        CustomMessageYesNoDialog dialog = new(DialogUtil.MessageKind.Question, XmlMessageUtil.GetMessageAsAid(SETTINGWINDOW_CLEAR_PLAYCOUNT_QUESTION));
        // The clear runs only when the Yes/No dialog resolves to true. A No answer leaves the
        // database and IsExecutedClear untouched.
        bool answer = await RaiseShowDaialogEvent(dialog);
        if (answer)
        {
            // AllClear runs right away, not on OK, so cancelling the settings dialog afterwards
            // does not undo it.
            DataBaseAccessService.Instance.AllClear();

            // The flag stays true for the rest of the dialog's life because CancelCommand does not
            // reset it.
            ViewModel.IsExecutedClear = true;

            // ダイアログ(OK)の表示
            CustomMessageOkDialog dialog2 = new(DialogUtil.MessageKind.Information, XmlMessageUtil.GetMessageAsAid(SETTINGWINDOW_CLEARED_PLAYCOUNT));
            await RaiseShowDaialogEvent(dialog2);
        }
    }

    #endregion
}

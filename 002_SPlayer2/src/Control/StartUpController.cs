/*
 * Handles the splash screen. In the first process it enumerates WaveOut, DirectSound, WASAPI and
 * ASIO outputs through NAudio into InternalDataModel, where the settings dialog later reads them.
 * It then checks the stored device setting against those lists and falls back to the WaveOut
 * default device when the stored device is missing, the ASIO driver fails to open, or no type is
 * set. Finally it opens the main window and closes itself. A second process instead hands its
 * command-line arguments to the first through ProcessCommunicationService.WriteMMF and closes. The
 * corrected setting is only changed in memory here, and this file makes no save call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using RalneNex.Controller;
using RalneNex.Util;
using NAudio.CoreAudioApi;
using NAudio.Wave;
using SPlayer2.Model.OutDevice;
using SPlayer2.Service;
using SPlayer2.Setting;
using SPlayer2.Setting.Sound;
using SPlayer2.View;
using SPlayer2.ViewModel;

namespace SPlayer2.Control;

/// <summary>
/// スプラッシュ画面のコントローラです。
/// </summary>
internal class StartUpController : AbstractController<StartUpViewModel>
{
    /// <summary>
    /// 初期動作
    /// 　取得した時点のデバイス状態の中にあることを確認し、なければ最初のデバイスにする。
    /// </summary>
    public async Task ContentRenderedCommand()
    {
        if (InternalDataService.GetInstance().DataModel.IsFirstProcess)
        {
            // デバイスの取得
            InternalDataModel dataModel = InternalDataService.GetInstance().DataModel;

            // WaveOutデバイスの取得
            List<WaveOutDevice> wos = [];
            // Enumeration starts at WAVEOUT_DEFAULT instead of 0, and DeviceNumber records n.
            // DefaultSetting searches for that same constant, so it finds the first device of this
            // loop whenever the loop runs at least once.
            for (int n = InternalDataModel.WAVEOUT_DEFAULT; n < WaveOut.DeviceCount; n++)
            {
                WaveOutCapabilities caps = WaveOut.GetCapabilities(n);
                WaveOutDevice wo = new()
                {
                    DeviceNumber = n,
                    ProductGuid = caps.ProductGuid,
                    ProductName = caps.ProductName
                };
                wos.Add(wo);
            }
            dataModel.WaveOutDevices = wos;

            // DirectSoundデバイスの取得
            List<DirectSoundOutDevice> dss = [];
            foreach (DirectSoundDeviceInfo device in DirectSoundOut.Devices)
            {
                DirectSoundOutDevice ds = new()
                {
                    DeviceGuid = device.Guid,
                    ModuleName = device.ModuleName,
                    Description = device.Description
                };
                dss.Add(ds);
            }
            dataModel.DirectSoundOutDevices = dss;

            // WASAPIデバイスの取得
            List<WasapiOutDevice> ws = [];
            using MMDeviceEnumerator de = new();
            // Unplugged endpoints are listed as well as active ones. A saved WASAPI device that is
            // only unplugged therefore still matches below and is kept.
            MMDeviceCollection wsd = de.EnumerateAudioEndPoints(DataFlow.Render, DeviceState.Active | DeviceState.Unplugged);
            foreach (MMDevice device in wsd)
            {
                WasapiOutDevice wasDe = new()
                {
                    Device = device,
                    DeviceFriendlyName = device.FriendlyName,
                    ID = device.ID
                };
                ws.Add(wasDe);
            }
            dataModel.WasapiOutDevices = ws;

            // ASIOデバイスの取得
            List<AsioOutDevice> aos = [];
            // Only driver names are collected. Whether a driver actually loads is checked below,
            // and only for the stored one.
            foreach (string deviceName in AsioOut.GetDriverNames())
            {
                AsioOutDevice ado = new()
                {
                    DriverName = deviceName
                };
                aos.Add(ado);
            }
            dataModel.AsioOutDevices = aos;

            #region 出力デバイスの設定ファイルのチェック
            SettingUtil<SettingModel> su = SettingUtil<SettingModel>.GetInstance();
            switch (su.Setting.GetDevice())
            {
                case SettingModel.PlayDevice.ASIO:
                    if (su.Setting.DeviceSetting is AsioSetting ac)
                    {
                        // The ASIO device is matched by exact driver name.
                        AsioOutDevice? sele = aos.FirstOrDefault(m => m.DriverName != null && m.DriverName.Equals(ac.DeviceName));
                        if (sele == null)
                        {
                            su.Setting.DeviceSetting = DefaultSetting(wos);
                        }
                        else
                        {
                            // 該当デバイスがある場合、読込チェック
                            try
                            {
                                // The driver is opened and disposed at once only to prove it
                                // loads. Any exception switches the setting to the WaveOut
                                // default.
                                using (new AsioOut(sele.DriverName)) { }
                            }
                            catch (Exception)
                            {
                                su.Setting.DeviceSetting = DefaultSetting(wos);
                            }
                        }
                    }
                    break;
                case SettingModel.PlayDevice.WASAPI:
                    if (su.Setting.DeviceSetting is WasapiSetting wac)
                    {
                        // The WASAPI device is matched by endpoint ID. Latency and exclusive mode
                        // are not checked.
                        WasapiOutDevice? sele = ws.FirstOrDefault(m => m.ID != null && m.ID.Equals(wac.ID));
                        if (sele == null)
                        {
                            su.Setting.DeviceSetting = DefaultSetting(wos);
                        }
                    }
                    break;
                case SettingModel.PlayDevice.DirectSound:
                    if (su.Setting.DeviceSetting is DirectSoundSetting dac)
                    {
                        // DirectSound is matched by device GUID alone.
                        DirectSoundOutDevice? sele = dss.FirstOrDefault(m => m.DeviceGuid.Equals(dac.DeviceGuid));
                        if (sele == null)
                        {
                            su.Setting.DeviceSetting = DefaultSetting(wos);
                        }
                    }
                    break;
                case SettingModel.PlayDevice.WaveOut:
                    if (su.Setting.DeviceSetting is WaveOutSetting woc)
                    {
                        // WaveOut is matched by ProductGuid only. A matching device keeps its
                        // stored DeviceNumber even if its enumerated number has changed.
                        WaveOutDevice? sele = wos.FirstOrDefault(m => m.ProductGuid.Equals(woc.ProductGuid));
                        if (sele == null)
                        {
                            // DefaultSetting can return null, so in any fallback branch
                            // DeviceSetting may become null.
                            su.Setting.DeviceSetting = DefaultSetting(wos);
                        }
                    }
                    break;
                default:
                    // A NoSetting or unknown device type also falls back to the WaveOut default.
                    su.Setting.DeviceSetting = DefaultSetting(wos);
                    break;
            }
            #endregion

            // メインウィンドウの表示
            RaiseShowWindowEvent(typeof(MainWindow), null, false, false);
            RaiseCloseWindowEvent();
        }
        else
        {
            // 2プロセス起動の場合
            // コマンドライン引数を最初のプロセスに伝えるプロセス
            // 最初のプロセスに伝えたら終了
            string[] commandLineArgs = Environment.GetCommandLineArgs();
            ProcessCommunicationService pcs = new ();
            // The second process waits until its arguments are written for the first process and
            // only then closes its splash window.
            await pcs.WriteMMF(commandLineArgs);
            RaiseCloseWindowEvent();
        }
    }

    /// <summary>
    /// WaveOutデバイスのデフォルト値を返します。
    /// </summary>
    /// <param name="wos">デバイス一覧</param>
    /// <returns>デフォルト値のデータモデルです。</returns>
    private static WaveOutSetting? DefaultSetting(List<WaveOutDevice> wos)
    {
        // The default is the device whose number equals WAVEOUT_DEFAULT. An empty list, or one
        // without that number, gives null. The returned setting carries the name and GUID but no
        // DeviceNumber.
        WaveOutDevice? defaultDevice = wos.FirstOrDefault(m => m.DeviceNumber == InternalDataModel.WAVEOUT_DEFAULT);
        if (defaultDevice != null)
        {
            return new WaveOutSetting
            {
                DeviceName = defaultDevice.ProductName,
                ProductGuid = defaultDevice.ProductGuid
            };
        }
        else
        {
            return null;
        }
    }
}

/*
 * Finds the output device that a sound setting points to, by searching the device lists held in
 * the shared internal data model. The setting's device kind picks one of four lists and the key to
 * compare. The matching device is returned cast to the caller's type T. A mismatched setting, a
 * null list or no match returns default instead.
 */
using SPlayer2.Model.OutDevice;
using SPlayer2.Service;
using SPlayer2.Setting.Sound;
using SPlayer2.Setting;

namespace SPlayer2.Util
{
    /// <summary>
    /// 音频设备工具类
    /// </summary>
    class AudioDeviceUtil
    {
        /// <summary>
        /// 获取配置所属的输出设备
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        public static T? GetDevice<T>(SettingModel setting)
        {
            // The device lists are read from the shared data model each time this is called. A
            // null list for the chosen kind gives default below.
            var dataModel = InternalDataService.GetInstance().DataModel;

            // 获取配置设备
            var deviceType = setting.GetDevice();
            switch (deviceType)
            {
                case SettingModel.PlayDevice.WaveOut:
                    {
                        // The device kind and the concrete DeviceSetting type must agree before
                        // any search happens. For example, WaveOut paired with a
                        // DirectSoundSetting returns default without looking at any list.
                        if (setting.DeviceSetting is not WaveOutSetting waveOutSetting || dataModel.WaveOutDevices == null)
                        {
                            return default;
                        }

                        // WaveOut entries match on product name using case-sensitive string
                        // Equals, and entries with no name are skipped. If two devices share a
                        // name, the first in list order wins.
                        WaveOutDevice? waveOut = dataModel.WaveOutDevices.FirstOrDefault(m => m.ProductName != null && m.ProductName.Equals(waveOutSetting.DeviceName));
                        if (waveOut != null)
                        {
                            // The double cast through object lets a concrete device pass as the
                            // generic T. It throws InvalidCastException when T cannot take that
                            // device type, for example a caller asking for DirectSoundOutDevice
                            // while the setting is WaveOut.
                            return (T)(object)waveOut;
                        }

                        return default;
                    }
                case SettingModel.PlayDevice.DirectSound:
                    {
                        if (setting.DeviceSetting is not DirectSoundSetting directSoundSetting || dataModel.DirectSoundOutDevices == null)
                        {
                            return default;
                        }

                        // DirectSound entries are matched by DeviceGuid rather than by any name.
                        DirectSoundOutDevice? directSound = dataModel.DirectSoundOutDevices.FirstOrDefault(m => m.DeviceGuid.Equals(directSoundSetting.DeviceGuid));
                        if (directSound != null)
                        {
                            return (T)(object)directSound;
                        }

                        return default;
                    }
                case SettingModel.PlayDevice.WASAPI:
                    {
                        if (setting.DeviceSetting is not WasapiSetting wasapiSetting || dataModel.WasapiOutDevices == null)
                        {
                            return default;
                        }

                        // WASAPI entries match on their ID string, and entries without an ID are
                        // skipped.
                        WasapiOutDevice? wasapi = dataModel.WasapiOutDevices.FirstOrDefault(m => m.ID != null && m.ID.Equals(wasapiSetting.ID));
                        if (wasapi != null)
                        {
                            return (T)(object)wasapi;
                        }

                        return default;
                    }
                case SettingModel.PlayDevice.ASIO:
                    {
                        if (setting.DeviceSetting is not AsioSetting asioSetting || dataModel.AsioOutDevices == null)
                        {
                            return default;
                        }

                        // ASIO entries compare their DriverName against the setting's DeviceName.
                        AsioOutDevice? asio = dataModel.AsioOutDevices.FirstOrDefault(m => m.DriverName != null && m.DriverName.Equals(asioSetting.DeviceName));
                        if (asio != null)
                        {
                            return (T)(object)asio;
                        }

                        return default;
                    }
                // Any other device kind finds nothing and returns default.
                default:
                    return default;
            }
        }
    }
}

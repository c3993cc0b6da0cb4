/*
 * Polls the seven system accent colour shades and raises a static event whenever one of them
 * changes. Separately, it paints the main window view model's five brushes from a palette chosen
 * by the saved colour mode. CheckAccentColorStart must run before changes are reported, and
 * CheckAccentColorEnd stops the polling. Between those calls, snapshots of the shades live in the
 * timer closure, and CheckColor both compares them and refreshes them. ColorService reads the mode
 * from settings on every call, so a new mode or accent colour only reaches the brushes when it is
 * called again.
 */
using System.Windows;
using System.Windows.Media;
using RalneNex.Util;
using SPlayer2.Setting;
using SPlayer2.ViewModel;

namespace SPlayer2.Util
{
    /// <summary>
    /// 颜色改变辅助类
    /// </summary>
    public class ColorChangeUtil
    {
        /// <summary>
        /// The event starts with an empty handler, so Invoke never meets a null delegate. Handlers
        /// run on the timer's thread-pool thread rather than the UI thread, so any that touch WPF
        /// objects must dispatch themselves.
        /// </summary>
        public static event EventHandler<EventArgs> AccentColorChanged = delegate { };

        /// <summary>
        /// 颜色变化枚举
        /// </summary>
        public enum Mode
        {
            /// <summary>
            /// 透明模式
            /// </summary>
            Mode0 = 0,
            /// <summary>
            /// 亚克力模式
            /// </summary>
            Mode1 = 10,
            /// <summary>
            /// 亚克力反转模式
            /// </summary>
            Mode2 = 20,
            /// <summary>
            /// 白色模式
            /// </summary>
            Mode3 = 30,
            /// <summary>
            /// 墨绿色模式
            /// </summary>
            Mode4 = 40,
            /// <summary>
            /// 深绿色模式
            /// </summary>
            Mode5 = 50,
            /// <summary>
            /// 橘黄色模式
            /// </summary>
            Mode6 = 60,
            /// <summary>
            /// 深橘色模式
            /// </summary>
            Mode7 = 70,
            /// <summary>
            /// 天蓝色模式
            /// </summary>
            Mode8 = 80,
            /// <summary>
            /// 深天蓝色模式
            /// </summary>
            Mode9 = 90
        }

        /// <summary>
        /// 用于检测色彩样式是否改变的定时器
        /// </summary>
        private static Timer? _timer;

        /// <summary>
        /// 启用侦测色彩变化
        /// </summary>
        internal static void CheckAccentColorStart()
        {
            // The shades are captured once before the timer starts. The closure shares these
            // locals, so each tick compares against the last value seen, not the value at start.
            var tempAccentColor = SystemColors.AccentColor;
            var tempAccentColorLight1 = SystemColors.AccentColorLight1;
            var tempAccentColorLight2 = SystemColors.AccentColorLight2;
            var tempAccentColorLight3 = SystemColors.AccentColorLight3;
            var tempAccentColorDark1 = SystemColors.AccentColorDark1;
            var tempAccentColorDark2 = SystemColors.AccentColorDark2;
            var tempAccentColorDark3 = SystemColors.AccentColorDark3;
            // A due time of 0 and a period of 500 make the first check run at once and then every
            // half second. The first check reports nothing unless a shade moved after capture.
            _timer = new Timer(_ =>
            {
                // Each shade is checked on its own and raises its own event. One accent switch
                // that alters all seven shades can therefore fire AccentColorChanged up to seven
                // times in a single tick.
                if (!CheckColor(SystemColors.AccentColor, ref tempAccentColor))
                {
                    RaiseAccentColorChanged();
                }

                if (!CheckColor(SystemColors.AccentColorLight1, ref tempAccentColorLight1))
                {
                    RaiseAccentColorChanged();
                }

                if (!CheckColor(SystemColors.AccentColorLight2, ref tempAccentColorLight2))
                {
                    RaiseAccentColorChanged();
                }

                if (!CheckColor(SystemColors.AccentColorLight3, ref tempAccentColorLight3))
                {
                    RaiseAccentColorChanged();
                }

                if (!CheckColor(SystemColors.AccentColorDark1, ref tempAccentColorDark1))
                {
                    RaiseAccentColorChanged();
                }

                if (!CheckColor(SystemColors.AccentColorDark2, ref tempAccentColorDark2))
                {
                    RaiseAccentColorChanged();
                }

                if (!CheckColor(SystemColors.AccentColorDark3, ref tempAccentColorDark3))
                {
                    RaiseAccentColorChanged();
                }
            }, null, 0, 500);
        }

        /// <summary>
        /// 停止侦测色彩变化
        /// </summary>
        internal static void CheckAccentColorEnd()
        {
            // Change(-1, -1) disables further ticks before Dispose. The null-conditional calls
            // make stopping harmless when polling never started or has already stopped. A callback
            // already running may still finish after this returns.
            _timer?.Change(-1, -1);

            _timer?.Dispose();

            _timer = null;
        }

        /// <summary>
        /// 引用色彩改变的事件
        /// </summary>
        private static void RaiseAccentColorChanged()
        {
            // The sender is a fresh object on every call, so handlers cannot identify a source
            // through it.
            AccentColorChanged.Invoke(new object(), EventArgs.Empty);
        }

        /// <summary>
        /// 检测色彩
        /// </summary>
        /// <param name="accentColor"></param>
        /// <param name="backupColor"></param>
        /// <returns></returns>
        private static bool CheckColor(Color accentColor, ref Color backupColor)
        {
            // Returns true when the colour is unchanged. Otherwise it writes the new colour
            // through ref into the closure snapshot and returns false, so the next tick treats it
            // as the baseline. Example: saved blue and current red gives false and saved becomes
            // red; the next tick with red gives true.
            if (accentColor == backupColor)
            {
                return true;
            }

            backupColor = accentColor;
            return false;
        }

        /// <summary>
        /// 根据显示模式来改变颜色
        /// </summary>
        /// <param name="model"></param>
        internal static void ColorService(MainWindowViewModel model)
        {
            var util = SettingUtil<SettingModel>.GetInstance();

            // The mode is read once from the settings singleton, outside the dispatcher call.
            var mode = util.Setting.ColorMode;
            // Dispatcher.Invoke runs the switch synchronously on the view model's thread. The
            // brushes are created on that thread, and the caller blocks until all five are set.
            model.Dispatcher.Invoke(() =>
            {
                // Every case assigns the same five brushes. A ColorMode value outside the ten
                // named members matches no case and leaves the previous brushes in place. Enum
                // values step by ten, so a stored 30 means Mode3.
                switch (mode)
                {
                    // Fixed palette that ignores the system accent. It uses translucent white
                    // fills at alpha 0x66 and 0x33, an opaque dark ColorDark, and solid white and
                    // black text.
                    case Mode.Mode0:
                        model.ColorLight = new SolidColorBrush(
                            Color.FromArgb(0x66, 0xFF, 0xFF, 0xFF));
                        model.ColorNormal = new SolidColorBrush(
                            Color.FromArgb(0x33, 0xFF, 0xFF, 0xFF));
                        model.ColorDark = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x33, 0x33, 0x33));
                        model.ColorTextLight = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF));
                        model.ColorTextDark = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x00, 0x00, 0x00));
                        break;
                    // Built from the system accent. The fills use the light and base shades, and
                    // the text uses the outermost light and dark shades. The result tracks accent
                    // changes only when ColorService runs again.
                    case Mode.Mode1:
                        model.ColorLight = new SolidColorBrush(
                            SystemColors.AccentColorLight1);
                        model.ColorNormal = new SolidColorBrush(
                            SystemColors.AccentColor);
                        model.ColorDark = new SolidColorBrush(
                            SystemColors.AccentColorDark2);
                        model.ColorTextLight = new SolidColorBrush(
                            SystemColors.AccentColorLight3);
                        model.ColorTextDark = new SolidColorBrush(
                            SystemColors.AccentColorDark3);
                        break;
                    // Mirror of Mode1: each light slot takes a dark shade and each dark slot a
                    // light one. For example, ColorLight uses AccentColorDark1 where Mode1 uses
                    // AccentColorLight1.
                    case Mode.Mode2:
                        model.ColorLight = new SolidColorBrush(
                            SystemColors.AccentColorDark1);
                        model.ColorNormal = new SolidColorBrush(
                            SystemColors.AccentColor);
                        model.ColorDark = new SolidColorBrush(
                            SystemColors.AccentColorLight2);
                        model.ColorTextLight = new SolidColorBrush(
                            SystemColors.AccentColorDark3);
                        model.ColorTextDark = new SolidColorBrush(
                            SystemColors.AccentColorLight3);
                        break;
                    // Inverse of Mode0: translucent black fills over an opaque white ColorDark,
                    // with black text at alpha 0x4F and 0xEF.
                    case Mode.Mode3:
                        model.ColorLight = new SolidColorBrush(
                            Color.FromArgb(0x33, 0x00, 0x00, 0x00));
                        model.ColorNormal = new SolidColorBrush(
                            Color.FromArgb(0x66, 0x00, 0x00, 0x00));
                        model.ColorDark = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF));
                        model.ColorTextLight = new SolidColorBrush(
                            Color.FromArgb(0x4F, 0x00, 0x00, 0x00));
                        model.ColorTextDark = new SolidColorBrush(
                            Color.FromArgb(0xEF, 0x00, 0x00, 0x00));
                        break;
                    // Modes 4 to 9 are all fully opaque. Mode4 and Mode5 share ColorDark and
                    // ColorTextDark and swap their ColorLight and ColorNormal values. Mode5 also
                    // uses black for ColorTextLight.
                    case Mode.Mode4:
                        model.ColorLight = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x00, 0x64, 0x00));
                        model.ColorNormal = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x00, 0x80, 0x00));
                        model.ColorDark = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x32, 0xCE, 0x32));
                        model.ColorTextLight = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0xBA, 0xFF, 0xBA));
                        model.ColorTextDark = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x00, 0x80, 0x00));
                        break;
                    case Mode.Mode5:
                        model.ColorLight = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x00, 0x80, 0x00));
                        model.ColorNormal = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x00, 0x64, 0x00));
                        model.ColorDark = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x32, 0xCE, 0x32));
                        model.ColorTextLight = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x00, 0x00, 0x00));
                        model.ColorTextDark = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x00, 0x80, 0x00));
                        break;
                    // Mode6 and Mode7 likewise swap ColorLight and ColorNormal and keep the same
                    // ColorDark. Mode7 uses black ColorTextLight and a different ColorTextDark.
                    case Mode.Mode6:
                        model.ColorLight = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0xFF, 0x8C, 0x00));
                        model.ColorNormal = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0xFF, 0xA5, 0x00));
                        model.ColorDark = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0xFF, 0xD7, 0x00));
                        model.ColorTextLight = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0xFF, 0xFA, 0xF0));
                        model.ColorTextDark = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x8B, 0x45, 0x00));
                        break;
                    case Mode.Mode7:
                        model.ColorLight = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0xFF, 0xA5, 0x00));
                        model.ColorNormal = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0xFF, 0x8C, 0x00));
                        model.ColorDark = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0xFF, 0xD7, 0x00));
                        model.ColorTextLight = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x00, 0x00, 0x00));
                        model.ColorTextDark = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0xEF, 0x7F, 0x00));
                        break;
                    // Mode8 and Mode9 share ColorLight and ColorDark. Mode9 sets ColorNormal equal
                    // to ColorLight, so those two fills look alike, and uses black ColorTextLight.
                    case Mode.Mode8:
                        model.ColorLight = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x18, 0x74, 0xCD));
                        model.ColorNormal = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x1E, 0x90, 0xFF));
                        model.ColorDark = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x00, 0xBF, 0xFF));
                        model.ColorTextLight = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0xE0, 0xFF, 0xFF));
                        model.ColorTextDark = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x18, 0x74, 0xCD));
                        break;
                    case Mode.Mode9:
                        model.ColorLight = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x18, 0x74, 0xCD));
                        model.ColorNormal = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x18, 0x74, 0xCD));
                        model.ColorDark = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x00, 0xBF, 0xFF));
                        model.ColorTextLight = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x00, 0x00, 0x00));
                        model.ColorTextDark = new SolidColorBrush(
                            Color.FromArgb(0xFF, 0x48, 0x76, 0xFF));
                        break;
                }
            });
        }
    }
}

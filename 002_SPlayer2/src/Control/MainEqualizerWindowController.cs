/*
 * Runs an equalizer dialog by keeping ten band values in a view model and filling them from
 * startup arguments, a chosen preset file or an imported file. SetEqualize pushes the bands to the
 * shared audio player. The value-changed command and a successful import call it, and it sends a
 * default-constructed band model when IsEnabled is false. Preset values are rescaled by ConvertEQ,
 * while imported files are range-checked and startup arguments are copied unchanged. Ok and Cancel
 * record the outcome in IsOk before closing, and export writes the current bands to a file that
 * import can read back.
 */
using System;
using SPlayer2.Model.Player;
using System.Threading.Tasks;
using RalneNex.Controller;
using RalneNex.Util;
using RalneNex.View.Trigger.Dialog;
using SPlayer2.Control.Util;
using SPlayer2.Model;
using SPlayer2.Model.EffectWindowArg;
using SPlayer2.Model.EqualizerData;
using SPlayer2.ViewModel;

namespace SPlayer2.Control
{
    internal class MainEqualizerWindowController : AbstractController<MainEqualizerWindowViewModel>
    {
        /// <summary>
        /// Shared player obtained from GetInstance once, when the controller is constructed, and
        /// used by every SetEqualize call.
        /// </summary>
        private readonly AudioPlayer _audio=AudioPlayer.GetInstance();

        public void LoadCommand()
        {
            // Fills the preset list, and PresetOkCommand later reads the chosen entry's FullPath.
            ViewModel.Prisets = EqualizerUtil.EqualizerSelects();
        }

        public void OkCommand()
        {
            // IsOk tells whoever reads the view model after the window closes which button closed
            // it.
            ViewModel.IsOk = true;
            RaiseCloseWindowEvent();
        }

        public void CancelCommand()
        {
            ViewModel.IsOk = false;
            RaiseCloseWindowEvent();
        }

        public void PresetOkCommand()
        {
            // With no preset selected the bands stay as they are, which matches
            // PresetOkCommandCanExecute returning false in that case.
            if (ViewModel.SelectPriset != null)
            {
                var equalizer = XmlOutUtil.ReadXml<EqualizerDataModel>(ViewModel.SelectPriset.FullPath);

                // Preset files use a different scale than the view model, so every band goes
                // through ConvertEQ. This method does not call SetEqualize itself.
                ViewModel.H70 = ConvertEQ(equalizer.H70);
                ViewModel.H180 = ConvertEQ(equalizer.H180);
                ViewModel.H320 = ConvertEQ(equalizer.H320);
                ViewModel.H600 = ConvertEQ(equalizer.H600);
                ViewModel.H1K = ConvertEQ(equalizer.H1K);
                ViewModel.H3K = ConvertEQ(equalizer.H3K);
                ViewModel.H6K = ConvertEQ(equalizer.H6K);
                ViewModel.H12K = ConvertEQ(equalizer.H12K);
                ViewModel.H14K = ConvertEQ(equalizer.H14K);
                ViewModel.H16K = ConvertEQ(equalizer.H16K);
            }
        }

        /// <summary>
        /// Enables the preset command only while a preset is selected.
        /// </summary>
        public bool PresetOkCommandCanExecute()
        {
            if (ViewModel.SelectPriset != null)
            {
                return true;
            }

            return false;
        }

        public override void SetInitializeData(object data)
        {
            // Any other kind of data is ignored. When Equalizer is null, only IsEnabled is set and
            // the bands keep their current values.
            if (data is EqualizerEffectArgs args)
            {
                ViewModel.IsEnabled = args.IsEnabledEqualizer;

                var e = args.Equalizer;
                if (e != null)
                {
                    // These values are copied without ConvertEQ, so the arguments are taken to be
                    // on the view model's scale already.
                    ViewModel.H70 = e.H70;
                    ViewModel.H180 = e.H180;
                    ViewModel.H320 = e.H320;
                    ViewModel.H600 = e.H600;
                    ViewModel.H1K = e.H1K;
                    ViewModel.H3K = e.H3K;
                    ViewModel.H6K = e.H6K;
                    ViewModel.H12K = e.H12K;
                    ViewModel.H14K = e.H14K;
                    ViewModel.H16K = e.H16K;
                }
            }
        }

        public static void PresetChangeCommand()
        {
        }

        public void EqualizerValueChangedCommand()
        {
            SetEqualize();
        }

        
        public async Task ImportCommand()
        {
            var dialog = new FileOpenDialog(XmlMessageUtil.GetMessageAsAid("EqualizerDataImportTitle"),
                XmlMessageUtil.GetMessageAsAid("EqualizerDataString"), Define.SAVE_DIALOG_STEQ,
                Environment.GetFolderPath(Environment.SpecialFolder.MyComputer));

            // Continues only when the dialog reports that the user confirmed, and then uses just
            // the first selected file.
            if (await RaiseShowDaialogEvent(dialog))
            {
                var files = dialog.GetSelectItems<string>();
                if (files.Count > 0)
                {
                    string file = files[0];

                    try
                    {
                        var equalizer = XmlOutUtil.ReadXml<EqualizerBandModel>(file);
                        // Bands outside the allowed range show an error and return before any view
                        // model value changes, so the old settings stay in effect.
                        if (!EqualizerUtil.CheckBandRange(equalizer))
                        {
                            var msg = new CustomMessageOkDialog(DialogUtil.MessageKind.Error,XmlMessageUtil.GetMessageAsAid("EqualizerDataImportRangeError"));
                            await RaiseShowDaialogEvent(msg);
                            return;
                        }

                        // Imported bands are used directly, unlike preset bands, and SetEqualize
                        // then applies them to the player.
                        ViewModel.H70 = equalizer.H70;
                        ViewModel.H180 = equalizer.H180;
                        ViewModel.H320 = equalizer.H320;
                        ViewModel.H600 = equalizer.H600;
                        ViewModel.H1K = equalizer.H1K;
                        ViewModel.H3K = equalizer.H3K;
                        ViewModel.H6K = equalizer.H6K;
                        ViewModel.H12K = equalizer.H12K;
                        ViewModel.H14K = equalizer.H14K;
                        ViewModel.H16K = equalizer.H16K;
                        SetEqualize();
                    }
                    catch (Exception)
                    {
                        // Any exception from reading the file or applying the bands ends up here
                        // and shows a data error dialog.
                        var msg = new CustomMessageOkDialog(DialogUtil.MessageKind.Error,XmlMessageUtil.GetMessageAsAid("EqualizerDataImportDataError "));
                        await RaiseShowDaialogEvent(msg);
                    }
                }
            }
        }

       
        public async Task ExportCommand()
        {
            var dialog = new FileSaveDialog(XmlMessageUtil.GetMessageAsAid("EqualizerDataExportTitle "),
                XmlMessageUtil.GetMessageAsAid("EqualizerDataString"), Define.SAVE_DIALOG_STEQ,
                Environment.GetFolderPath(Environment.SpecialFolder.MyComputer));

            if (await RaiseShowDaialogEvent(dialog))
            {
                var files = dialog.GetSelectItems<string>();
                if (files.Count > 0)
                {
                    string file = files[0];

                    // Writes the same EqualizerBandModel type, unconverted, that ImportCommand
                    // reads, so an exported file can be imported again.
                    var equalizer = new EqualizerBandModel
                    {
                        H70 = ViewModel.H70,
                        H180 = ViewModel.H180,
                        H320 = ViewModel.H320,
                        H600 = ViewModel.H600,
                        H1K = ViewModel.H1K,
                        H3K = ViewModel.H3K,
                        H6K = ViewModel.H6K,
                        H12K = ViewModel.H12K,
                        H14K = ViewModel.H14K,
                        H16K = ViewModel.H16K,
                    };

                    XmlOutUtil.WriteXml(file, equalizer);
                }
            }
        }

        private void SetEqualize()
        {
            // When the equalizer is disabled, the view model's bands are kept but the player
            // receives the default band model from the else branch.
            if (ViewModel.IsEnabled)
            {
                var equalizer = new EqualizerBandModel
                {
                    H12K = ViewModel.H12K,
                    H14K = ViewModel.H14K,
                    H16K = ViewModel.H16K,
                    H1K = ViewModel.H1K,
                    H3K = ViewModel.H3K,
                    H6K = ViewModel.H6K,
                    H70 = ViewModel.H70,
                    H180 = ViewModel.H180,
                    H320 = ViewModel.H320,
                    H600 = ViewModel.H600,
                };

                _audio.SetEqualizer(equalizer, AudioPlayer.EqualizerSetting.Other);
            }
            else
            {
                _audio.SetEqualizer(new EqualizerBandModel(), AudioPlayer.EqualizerSetting.Other);
            }
        }

        /// <summary>
        /// Linear rescale in which a stored 30 maps to 0. For example, 45 gives (45 - 30) * 0.4 =
        /// 6, 0 gives -12, and 60 gives 12.
        /// </summary>
        private static double ConvertEQ(double value)
        {
            return (value - 30) * (12.0 /30);
        }
    }
}

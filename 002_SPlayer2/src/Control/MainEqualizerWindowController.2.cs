using RalneNex.Controller;
using SPlayer2.Control.Util;
using SPlayer2.Model.EffectWindowArg;
using SPlayer2.Model.EqualizerData;
using SPlayer2.Model.Player;
using SPlayer2.ViewModel;

namespace SPlayer2.Control;

/// <summary>
/// Controller for the equalizer dialog, which edits ten bands and applies presets.
/// </summary>
internal class MainEqualizerWindowController : AbstractController<MainEqualizerWindowViewModel>
{
    private readonly AudioPlayer _audio = AudioPlayer.GetInstance();

    // -------------------------------------------------------------------------------
    // コマンド

    // Load
    public void LoadCommand()
    {
        ViewModel.Prisets = EqualizerUtil.EqualizerSelects();
    }

    // OK
    public void OkCommand()
    {
        // IsOk is set before closing so the caller can read whether the user confirmed.
        ViewModel.IsOk = true;
        RaiseCloseWindowEvent();
    }

    // Cancel
    public void CancelCommand()
    {
        ViewModel.IsOk = false;
        RaiseCloseWindowEvent();
    }

    // 設定反映
    public void PresetOkCommand()
    {
        if (ViewModel.SelectPriset != null)
        {
            // Preset band values are stored on a different scale from the bands, so each one goes
            // through ConvertEQ before it reaches the view model.
            var equalizerData = RalneNex.Util.XmlOutUtil.ReadXml<EqualizerDataModel>(ViewModel.SelectPriset.FullPath);
            ViewModel.H70 = ConvertEQ(equalizerData.H70);
            ViewModel.H180 = ConvertEQ(equalizerData.H180);
            ViewModel.H320 = ConvertEQ(equalizerData.H320);
            ViewModel.H600 = ConvertEQ(equalizerData.H600);
            ViewModel.H1K = ConvertEQ(equalizerData.H1K);
            ViewModel.H3K = ConvertEQ(equalizerData.H3K);
            ViewModel.H6K = ConvertEQ(equalizerData.H6K);
            ViewModel.H12K = ConvertEQ(equalizerData.H12K);
            ViewModel.H14K = ConvertEQ(equalizerData.H14K);
            ViewModel.H16K = ConvertEQ(equalizerData.H16K);
        }
    }

    public bool PresetOkCommandCanExecute()
    {
        if (ViewModel.SelectPriset != null)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    // -------------------------------------------------------------------------------
    // 初期化

    public override void SetInitializeData(object data)
    {
        if (data is EqualizerEffectArgs args)
        {
            ViewModel.IsEnabled = args.IsEnabledEqualizer;
            var equalizerData = args.Equalizer;
            // With no band data, the bands keep their view model defaults and only the enabled
            // flag is taken.
            if (equalizerData != null)
            {
                // Values from the caller are already on the band scale, so they are copied without
                // ConvertEQ.
                ViewModel.H70 = equalizerData.H70;
                ViewModel.H180 = equalizerData.H180;
                ViewModel.H320 = equalizerData.H320;
                ViewModel.H600 = equalizerData.H600;
                ViewModel.H1K = equalizerData.H1K;
                ViewModel.H3K = equalizerData.H3K;
                ViewModel.H6K = equalizerData.H6K;
                ViewModel.H12K = equalizerData.H12K;
                ViewModel.H14K = equalizerData.H14K;
                ViewModel.H16K = equalizerData.H16K;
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

    // -------------------------------------------------------------------------------
    // 個別処理

    private void SetEqualize()
    {
        // Runs on every band change, so the player follows the sliders live before OK or Cancel is
        // pressed.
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
                H600 = ViewModel.H600
            };

            _audio.SetEqualizer(equalizer, AudioPlayer.EqualizerSetting.Other);
        }
        else
        {
            // When disabled, a new band model is sent so the player gets default bands instead of
            // the edited values, which stay in the view model.
            _audio.SetEqualizer(new EqualizerBandModel(), AudioPlayer.EqualizerSetting.Other);
        }
    }

    private static double ConvertEQ(double value)
    {
        // Maps a stored preset value onto the band scale by centring it at 30 and scaling by 0.4:
        // 30 gives 0, 55 gives 10, 0 gives -12.
        return (value - 30) * 0.4;
    }
}

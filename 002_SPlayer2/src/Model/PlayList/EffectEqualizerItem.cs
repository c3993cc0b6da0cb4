/*
 * Playlist effect item that pushes its equalizer preset to the audio player under the
 * SpecialEffect setting when executed. Cancelling restores the main equalizer from settings, or a
 * fresh default band model when settings cannot supply one.
 */
using SPlayer2.Model.EqualizerData;
using SPlayer2.Model.Player;
using SPlayer2.Setting;
using RalneNex.Util;
using System;

namespace SPlayer2.Model.PlayList
{
    public class EffectEqualizerItem : AbstractEffectItem
    {
        private readonly AudioPlayer _player = AudioPlayer.GetInstance();

        //预设均衡器
        private EqualizerBandModel _equalizer;

        public EqualizerBandModel Equalizer
        {
            get { return _equalizer; }
            set
            {
                _equalizer = value;
                this.RaisePropertyChanged("Equalizer");
            }
        }

        public override void CancelEffect()
        {
            SettingUtil<SettingModel> util = SettingUtil<SettingModel>.GetInstance();
            EqualizerBandModel equalizer;
            // The saved preset is restored only if settings exist, the equalizer is enabled and a
            // main preset is stored.
            if (util != null && util.Setting.IsEnabledEqualizer && util.Setting.MainEqualizer != null)
            {
                equalizer = util.Setting.MainEqualizer;
            }
            else
            {
                equalizer = new EqualizerBandModel(); //若均衡器被关闭，则创建一个空的均衡器
            }
            _player.SetEqualizer(equalizer, AudioPlayer.EqualizerSetting.SpecialEffect);
        }
        public override async System.Threading.Tasks.Task ExecuteEffect()
        {
            // With no preset assigned, the player's equalizer is left unchanged.
            if (Equalizer != null)
            {
                _player.SetEqualizer(Equalizer, AudioPlayer.EqualizerSetting.SpecialEffect);
            }
            // A zero delay lets the method meet the async Task signature, since the work above
            // runs synchronously.
            await System.Threading.Tasks.Task.Delay(0);
            return;
        }
    }
}

/*
 * Playlist effect that applies its Volume to the AudioPlayer obtained from GetInstance when
 * executed; cancelling does nothing.
 */
using System.Threading.Tasks;
using SPlayer2.Model.Player;

namespace SPlayer2.Model.PlayList
{
    public class EffectVolumeItem : AbstractEffectItem
    {
        private readonly AudioPlayer _player = AudioPlayer.GetInstance();
        private double _volume;

        public double Volume
        {
            get { return _volume; }
            set
            {
                _volume = value;
                RaisePropertyChanged("Volume");
            }
        }

        public override void CancelEffect()
        {
        }

        public override async Task ExecuteEffect()
        {
            _player.SetVolume((float) Volume);
            // The volume is already set synchronously above, so awaiting this empty task only
            // gives the method an awaitable result.
            await Task.Run(() => { });
        }
    }
}

/*
 * Playlist effect item that moves the audio player to the stored JumpTime when executed;
 * cancelling does nothing.
 */
using SPlayer2.Model.Player;
using System;

namespace SPlayer2.Model.PlayList
{
    public class EffectJumpItem : AbstractEffectItem
    {
        private readonly AudioPlayer _player = AudioPlayer.GetInstance();

        private double _jumpTime;
        public double JumpTime 
        {
            get { return _jumpTime; }
            set
            {
                _jumpTime = value;
                this.RaisePropertyChanged("JumpTime");
            }
        }

        public override void CancelEffect() { }
        public override async System.Threading.Tasks.Task ExecuteEffect()
        {
            // Convert.ToInt64 rounds to the nearest whole number with ties going to even before
            // the seek, so 1500.5 becomes 1500.
            long time = Convert.ToInt64(JumpTime);
            _player.SetPostion(time);
            await System.Threading.Tasks.Task.Run(() => { return; });
        }
    }
}

/*
 * Effect row that pushes its Pan onto the single shared AudioPlayer when it runs, and the player
 * applies it from the next buffer it reads. CancelEffect always returns the player to centre (0),
 * not to any earlier pan.
 */
using System.Threading.Tasks;
using SPlayer2.Model.Player;

namespace SPlayer2.Model.PlayList
{
    /// <summary>
    /// 左右バランスを変えるエフェクト
    /// </summary>
    public class EffectBalanceItem : AbstractEffectItem
    {
        private readonly AudioPlayer _player = AudioPlayer.GetInstance();
        private double _pan;

        /// <summary>パン（-1 左 ～ 1 右）</summary>
        public double Pan
        {
            get { return _pan; }
            set
            {
                _pan = value;
                RaisePropertyChanged("Pan");
            }
        }

        /// <summary>
        /// 画面からパンを戻す手段がないため、中央に戻します。
        /// </summary>
        public override void CancelEffect()
        {
            _player.SetPan(0f);
        }

        public override async Task ExecuteEffect()
        {
            // The double is narrowed to float, and no range check is made here.
            _player.SetPan((float) Pan);
            await Task.Run(() => { });
        }
    }
}

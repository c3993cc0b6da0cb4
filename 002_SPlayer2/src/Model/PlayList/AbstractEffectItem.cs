/*
 * Base for playlist items that run an effect at a set playback position within a song. Subclasses
 * supply ExecuteEffect, which is asynchronous, and CancelEffect, which is used when the song
 * changes. EffectPosition calls RaisePropertyChanged on every set, even when the value does not
 * change.
 */
using System.Threading.Tasks;

namespace SPlayer2.Model.PlayList
{
    /// <summary>
    /// 再生位置で実行するエフェクトの基底
    /// </summary>
    public abstract class AbstractEffectItem : AbstractItem
    {
        private double _effectPosition;

        /// <summary>同じ曲の中でのエフェクト番号</summary>
        public uint EffectNo { get; set; }

        /// <summary>実行する再生位置（Ticks）</summary>
        public double EffectPosition
        {
            get { return _effectPosition; }
            set
            {
                _effectPosition = value;
                RaisePropertyChanged("EffectPosition");
            }
        }

        /// <summary>
        /// 曲の切り替え時にエフェクトを取り消します。
        /// </summary>
        public abstract void CancelEffect();

        /// <summary>
        /// エフェクトを実行します。
        /// </summary>
        public abstract Task ExecuteEffect();
    }
}

/*
 * Adds the fields that only playable rows have: a notifying Length, which stays null until it is
 * known, and IsShufflePlayed, a plain property that raises no change event.
 */
namespace SPlayer2.Model.PlayList
{
    /// <summary>
    /// 再生項目（ファイル・CD・インターネット）の基底
    /// </summary>
    public abstract class AbstractPlayItem : AbstractItem
    {
        private TimeSpan? _length;

        /// <summary>再生時間</summary>
        public TimeSpan? Length
        {
            get { return _length; }
            set
            {
                _length = value;
                RaisePropertyChanged("Length");
            }
        }

        /// <summary>シャッフル再生で再生済みかどうか</summary>
        public bool IsShufflePlayed { get; set; }
    }
}

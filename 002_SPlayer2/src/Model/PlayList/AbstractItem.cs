/*
 * Base of every playlist row: it holds the fields that play items and effects share, and raises
 * PropertyChanged with the property's name on each set so that bound views refresh. Every setter
 * stores the value and then notifies, even when the value has not changed, because there is no
 * equality check. KariTrackNo and IsSearchMatch carry XmlIgnore, so they exist only while the
 * program runs; the other public properties are left to XML serialization.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace SPlayer2.Model.PlayList
{
    /// <summary>
    /// プレイリストの 1 行（再生項目とエフェクトの基底）
    /// </summary>
    public abstract class AbstractItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Nullable fields start as null, KanriNo starts at 0 and IsSearchMatch starts at false.
        /// </summary>
        private uint? _trackNo;
        private uint _kanriNo;
        private string? _artist;
        private string? _title;
        private long? _playCount;
        private bool _isSearchMatch;

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// プロパティ変更を通知します。
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            // Subscribers run synchronously on the thread that set the property. With no
            // subscribers, nothing happens.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>トラック番号（エフェクトは所属する曲の番号）</summary>
        public uint? TrackNo
        {
            get { return _trackNo; }
            set
            {
                _trackNo = value;
                RaisePropertyChanged("TrackNo");
            }
        }

        /// <summary>曲の入れ替え中だけ使う仮のトラック番号</summary>
        [XmlIgnore]
        public uint? KariTrackNo { get; set; }

        /// <summary>管理番号（TrackNo×10000、エフェクトは +EffectNo）。一覧の並び順</summary>
        public uint KanriNo
        {
            get { return _kanriNo; }
            set
            {
                _kanriNo = value;
                RaisePropertyChanged("KanriNo");
            }
        }

        /// <summary>アーティスト（エフェクトは効果名）</summary>
        public string? Artist
        {
            get { return _artist; }
            set
            {
                _artist = value;
                RaisePropertyChanged("Artist");
            }
        }

        /// <summary>タイトル（エフェクトは説明）</summary>
        public string? Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged("Title");
            }
        }

        /// <summary>再生回数</summary>
        public long? PlayCount
        {
            get { return _playCount; }
            set
            {
                _playCount = value;
                RaisePropertyChanged("PlayCount");
            }
        }

        /// <summary>検索に一致したかどうか</summary>
        [XmlIgnore]
        public bool IsSearchMatch
        {
            get { return _isSearchMatch; }
            set
            {
                _isSearchMatch = value;
                RaisePropertyChanged("IsSearchMatch");
            }
        }
    }
}

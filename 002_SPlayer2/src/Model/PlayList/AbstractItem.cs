using System.ComponentModel;
using System.Xml.Serialization;

namespace SPlayer2.Model.PlayList;

/// <summary>
/// プレイリストの 1 行（再生項目とエフェクトの基底）
/// </summary>
public abstract class AbstractItem : INotifyPropertyChanged
{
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
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>トラック番号（エフェクトは所属する曲の番号）</summary>
    public uint? TrackNo
    {
        get => _trackNo;
        set { _trackNo = value; RaisePropertyChanged(nameof(TrackNo)); }
    }

    /// <summary>曲の入れ替え中だけ使う仮のトラック番号</summary>
    [XmlIgnore]
    public uint? KariTrackNo { get; set; }

    /// <summary>管理番号（TrackNo×10000、エフェクトは +EffectNo）。一覧の並び順</summary>
    public uint KanriNo
    {
        get => _kanriNo;
        set { _kanriNo = value; RaisePropertyChanged(nameof(KanriNo)); }
    }

    /// <summary>アーティスト（エフェクトは効果名）</summary>
    public string? Artist
    {
        get => _artist;
        set { _artist = value; RaisePropertyChanged(nameof(Artist)); }
    }

    /// <summary>タイトル（エフェクトは説明）</summary>
    public string? Title
    {
        get => _title;
        set { _title = value; RaisePropertyChanged(nameof(Title)); }
    }

    /// <summary>再生回数</summary>
    public long? PlayCount
    {
        get => _playCount;
        set { _playCount = value; RaisePropertyChanged(nameof(PlayCount)); }
    }

    /// <summary>検索に一致したかどうか</summary>
    [XmlIgnore]
    public bool IsSearchMatch
    {
        get => _isSearchMatch;
        set { _isSearchMatch = value; RaisePropertyChanged(nameof(IsSearchMatch)); }
    }
}

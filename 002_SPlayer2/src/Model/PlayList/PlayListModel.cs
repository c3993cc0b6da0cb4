/*
 * PlayListModel is an XML-serializable playlist holding play items and effect items in one
 * observable list. Each change to that list recomputes every item's KanriNo from the TrackNo
 * values. TrackNoRenumbering assigns those TrackNo values by position. The shuffle helpers split
 * play items by their played flag.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Xml.Serialization;
using SPlayer2.Util;

namespace SPlayer2.Model.PlayList
{
    [XmlRoot("PlayList")]
    public class PlayListModel : INotifyPropertyChanged
    {
        private string _title;

        /// <summary>
        /// The title is not written to the XML, so a loaded playlist starts without one.
        /// </summary>
        [XmlIgnore]
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                var args = new PropertyChangedEventArgs("Title");
                PropertyChanged?.Invoke(this, args);
            }
        }

        /// <summary>
        /// Lists each concrete item type the serializer may read or write as an element of Items.
        /// Any type not named here cannot appear in the saved list.
        /// </summary>
        [XmlArrayItem(typeof(AbstractPlayItem))]
        [XmlArrayItem(typeof(AbstractEffectItem))]
        [XmlArrayItem(typeof(PlayCdItem))]
        [XmlArrayItem(typeof(PlayFileItem))]
        [XmlArrayItem(typeof(PlayInternetItem))]
        [XmlArrayItem(typeof(EffectBalanceItem))]
        [XmlArrayItem(typeof(EffectEqualizerItem))]
        [XmlArrayItem(typeof(EffectJumpItem))]
        [XmlArrayItem(typeof(EffectPauseItem))]
        [XmlArrayItem(typeof(EffectVolumeItem))]
        public FastObservableCollection<AbstractItem> Items
        {
            get { return _items; }
            set
            {
                _items = value;
                var args = new PropertyChangedEventArgs("Items");
                PropertyChanged?.Invoke(this, args);
            }
        }

        /// <summary>
        /// The empty delegate means the event always has a handler, even before anyone subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        private FastObservableCollection<AbstractItem> _items;

        public PlayListModel()
        {
            Items = new FastObservableCollection<AbstractItem>();
            // Subscribes to the collection created here, so any add, remove or move triggers
            // KanriNo recomputation.
            Items.CollectionChanged += ChangeList;
        }

        public void ChangeList(object sender, NotifyCollectionChangedEventArgs c)
        {
            ManualKanriNo();
        }

        /// <summary>
        /// Walks the items in order, carrying a running base value. A play item with TrackNo 3 gets
        /// 30000. A following effect with TrackNo 3 and EffectNo 2 gets 30002. An item without a
        /// TrackNo reuses the value of the item before it, or 0 at the start.
        /// </summary>
        public void ManualKanriNo()
        {
            if (Items != null)
            {
                uint kanriNoBase = 0;
                foreach (AbstractItem item in Items)
                {
                    if (item is AbstractPlayItem)
                    {
                        var plItem = item as AbstractPlayItem;
                        if (plItem.TrackNo.HasValue)
                        {
                            kanriNoBase = plItem.TrackNo.Value * 10000;
                        }
                    }
                    else if (item is AbstractEffectItem)
                    {
                        var plItem = item as AbstractEffectItem;
                        if (plItem.TrackNo.HasValue)
                        {
                            kanriNoBase = plItem.TrackNo.Value * 10000 + plItem.EffectNo;
                        }
                    }
                    item.KanriNo = kanriNoBase;
                }
            }
        }

        /// <summary>
        /// Numbers play items 1, 2, 3 in list order. Each effect takes the number of the play item
        /// before it, or 0 if it comes before every play item. KanriNo is not recomputed here, so
        /// it reflects the old numbers until ManualKanriNo runs.
        /// </summary>
        public void TrackNoRenumbering()
        {
            if (Items != null)
            {
                uint trackNoBase = 0;
                for (var i = 0; i < Items.Count; i++)
                {
                    if (Items[i] is AbstractPlayItem)
                    {
                        trackNoBase++;
                        var plItem = Items[i] as AbstractPlayItem;
                        plItem.TrackNo = trackNoBase;
                    }
                    else if (Items[i] is AbstractEffectItem)
                    {
                        var plItem = Items[i] as AbstractEffectItem;
                        plItem.TrackNo = trackNoBase;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the played flag on every play item so a new shuffle round can start. Effect items
        /// are left untouched.
        /// </summary>
        public void SetShufflePlayedInitialize()
        {
            if (Items != null)
            {
                foreach (AbstractItem item in Items)
                {
                    if (item is AbstractPlayItem)
                    {
                        var plItem = item as AbstractPlayItem;
                        plItem.IsShufflePlayed = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns only play items whose played flag is set. Effects are skipped, and the list is
        /// empty when Items is null.
        /// </summary>
        public List<AbstractPlayItem> GetShufflePlayedItems()
        {
            var result = new List<AbstractPlayItem>();
            if (Items != null)
            {
                foreach (AbstractItem item in Items)
                {
                    var playItem = item as AbstractPlayItem;

                    if (playItem != null && playItem.IsShufflePlayed) result.Add(playItem);
                }
            }
            return result;
        }

        /// <summary>
        /// This is the complement of GetShufflePlayedItems: play items not yet played in the
        /// current shuffle round.
        /// </summary>
        public List<AbstractPlayItem> GetShuffleNoPlayedItems()
        {
            var result = new List<AbstractPlayItem>();
            if (Items != null)
            {
                foreach (AbstractItem item in Items)
                {
                    var playItem = item as AbstractPlayItem;

                    if (playItem != null && !playItem.IsShufflePlayed) result.Add(playItem);
                }
            }
            return result;
        }
    }
}

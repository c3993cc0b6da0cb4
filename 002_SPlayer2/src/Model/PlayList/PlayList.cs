/*
 * Holds an ordered list of play and effect items that XmlSerializer can write and read, and keeps
 * numbers derived from their order up to date. Changes to the collection created by the
 * constructor trigger ManualKanriNo, which derives each item's KanriNo from track and effect
 * numbers. TrackNoRenumbering assigns those track numbers by position. Shuffle state is an
 * IsShufflePlayed flag on play items: one method clears it, and two split the play items into
 * played and unplayed lists.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Xml.Serialization;
using System.ComponentModel;

namespace SPlayer2.Model.PlayList
{
    public class PlayList : INotifyPropertyChanged
    {
        private string _title;
        private ObservableCollection<AbstractItem> _items;

        /// <summary>
        /// Excluded from XML, so the title is not saved with the list.
        /// </summary>
        [XmlIgnore]
        public string Title
        {
            get { return this._title; }
            set
            {
                this._title = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Title"));
            }
        }

        /// <summary>
        /// Each listed type may appear in the serialized array, letting XmlSerializer read and
        /// write the derived item classes held in Items.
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
        public ObservableCollection<AbstractItem> Items
        {
            get { return this._items; }
            set
            {
                this._items = value;
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Items"));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public PlayList()
        {
            this.Items = new ObservableCollection<AbstractItem>();
            // Adding, removing or moving items in this collection recomputes every KanriNo.
            this.Items.CollectionChanged += ChangeList;
        }

        public void ChangeList(object sender, NotifyCollectionChangedEventArgs e)
        {
            ManualKanriNo();
        }

        /// <summary>
        /// The value carries forward: an item with no TrackNo, or of neither type, gets the
        /// previous item's KanriNo, or 0 at the start. For example, a play item with TrackNo 3 gets
        /// 30000, and an effect after it with TrackNo 3 and EffectNo 2 gets 30002.
        /// </summary>
        public void ManualKanriNo()
        {
            if (this.Items != null)
            {
                uint kanriNo = 0;
                for (int index = 0; index < this.Items.Count; index++)
                {
                    if (this.Items[index] is AbstractPlayItem item)
                    {
                        if (item.TrackNo.HasValue)
                        {
                            kanriNo = item.TrackNo.Value * 10000;
                        }
                    }
                    else
                    {
                        if (this.Items[index] is AbstractEffectItem effectItem)
                            if (effectItem.TrackNo.HasValue)
                            {
                                kanriNo = effectItem.TrackNo.Value * 10000 + effectItem.EffectNo;
                            }
                    }
                    this.Items[index].KanriNo = kanriNo;
                }
            }
        }

        /// <summary>
        /// Play items are numbered 1, 2, 3 in list order. Each effect takes the number of the
        /// nearest play item before it, or 0 if none precedes it. KanriNo is not recomputed here.
        /// </summary>
        public void TrackNoRenumbering()
        {
            if (this.Items != null)
            {
                uint trackNo = 0;
                for (int index = 0; index < this.Items.Count; index++)
                {
                    if (this.Items[index] is AbstractPlayItem item)
                    {
                        trackNo++;
                        item.TrackNo = trackNo;
                    }
                    else
                    {
                        if (this.Items[index] is AbstractEffectItem effectItem)
                            effectItem.TrackNo = trackNo;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the played flag on every play item so that a new shuffle round starts with all of
        /// them unplayed.
        /// </summary>
        public void SetShufflePlayedInitialize()
        {
            if (this.Items != null)
            {
                foreach (var playItem in this.Items)
                    if (playItem is AbstractPlayItem item)
                    {
                        item.IsShufflePlayed = false;
                    }
            }
        }

        /// <summary>
        /// Returns a new list in playlist order, which is empty when Items is null or nothing has
        /// been played.
        /// </summary>
        public List<AbstractPlayItem> GetShufflePlayedItems()
        {
            List<AbstractPlayItem> items = new();
            if (this.Items != null)
            {
                foreach (var item in this.Items)
                    if (item is AbstractPlayItem playItem)
                    {
                        if (playItem.IsShufflePlayed)
                            items.Add(playItem);
                    }
            }
            return items;
        }

        /// <summary>
        /// Returns a new list of play items still unplayed in this round, in playlist order.
        /// </summary>
        public List<AbstractPlayItem> GetShuffleNoPlayedItems()
        {
            List<AbstractPlayItem> items = new();
            if (this.Items != null)
            {
                foreach (var item in this.Items)
                    if (item is AbstractPlayItem playItem)
                    {
                        if (!playItem.IsShufflePlayed)
                            items.Add(playItem);
                    }
            }
            return items;
        }
    }
}

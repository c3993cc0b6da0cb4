/*
 * Extends ObservableCollection with AddRange, which appends many items while the overridden
 * notification methods stay silent. The whole batch is then announced as one reset. The
 * _suppressNotification flag is the only added state, and it is set only during AddRange.
 */
using System.Collections.Specialized;
using System.Collections.ObjectModel;

namespace SPlayer2.Util
{
    // 支持批量添加的ObservableCollection
    public class FastObservableCollection<T> : ObservableCollection<T>
    {
        private bool _suppressNotification = false;
        
        public FastObservableCollection() : base()
        {
        }
        
        public FastObservableCollection(IEnumerable<T> collection) : base(collection)
        {
        }
        
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!_suppressNotification)
                base.OnCollectionChanged(e);
        }
        
        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!_suppressNotification)
                base.OnPropertyChanged(e);
        }
        
        /// <summary>
        /// A null list throws before the flag is touched. Items go straight into the inner list,
        /// skipping per-item events. Even an empty or failing enumeration still raises Count,
        /// Item[] and Reset, so listeners rebuild from whatever was added.
        /// </summary>
        public void AddRange(IEnumerable<T> list)
        {
            if (list == null)
                throw new ArgumentNullException(nameof(list));
                
            _suppressNotification = true;
            try
            {
                foreach (var item in list)
                {
                    Items.Add(item);
                }
            }
            finally
            {
                _suppressNotification = false;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Count"));
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Item[]"));
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }
    }
}

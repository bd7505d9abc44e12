using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace ExtLibrary.DataGridExtension
{
    /// <summary>
    /// Extended version of the observable collection.
    /// Like ObservableCollection extended with the ability to add/silentAdd ranges of items, as well
    /// the ability to add items without automatic update of DataGrid visual elements.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public class ExtObservableCollection<T> : ObservableCollection<T>, IExtCollection<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtObservableCollection&lt;T&gt;"/> class.
        /// </summary>
        public ExtObservableCollection() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtObservableCollection&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="collection">The collection.</param>
        public ExtObservableCollection(IEnumerable<T> collection) : base(collection) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtObservableCollection&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="list">The list.</param>
        public ExtObservableCollection(List<T> list) : base(list) { }

        /// <summary>
        /// Adds the range of items to a list. Invokes the CollectionChanged event once: an Add for a single item, else a Reset.
        /// </summary>
        /// <param name="collection">The collection to add.</param>
        /// <exception cref="ArgumentNullException">collection</exception>
        public void AddRange(IEnumerable<T> collection)
        {
            if (collection == null) throw new ArgumentNullException("collection");
            // The index is taken before adding, so an Add event reports where the new item sits.
            // With 3 existing items plus 1 new one, the index is 3.
            int index = Count;
            // collection is enumerated once, so the event reports exactly the items added.
            List<T> newList = new List<T>(collection);
            foreach (var item in newList)
            {
                // Items.Add bypasses per-item notifications, leaving one event for the whole
                // range.
                Items.Add(item);
            }
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            // A collection view accepts one item per Add event, so any other range is a Reset.
            OnCollectionChanged(newList.Count == 1
                ? new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, newList, index)
                : new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Adds the item to the collection without invoking CollectionChanged event.
        /// Others collections that are binded to the source of this collection will not be updated automatically and will
        /// require the call of refresh.
        /// </summary>
        /// <param name="item">The item.</param>
        public void SilentAdd(T item)
        {
            // Count and the indexer change, but no CollectionChanged or PropertyChanged fires;
            // call Refresh afterwards.
            Items.Add(item);
        }


        /// <summary>
        /// Silents the clear.
        /// </summary>
        public void SilentClear()
        {
            // Bound views keep showing the old items until Refresh is called.
            Items.Clear();
        }

        /// <summary>
        /// Calls the refresh event on collection.
        /// </summary>
        public void Refresh()
        {
            // Reset makes listeners reread the whole collection, so silent changes become visible.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        void IExtCollection.AddRange(IEnumerable collection)
        {
            // Cast throws InvalidCastException during enumeration when an element is not T.
            AddRange(collection.Cast<T>());
        }

        void IExtCollection.SilentAdd(object item)
        {
            // An item that is not T throws InvalidCastException, and null fails when T is a value
            // type.
            SilentAdd((T) item);
        }
        
    }
}

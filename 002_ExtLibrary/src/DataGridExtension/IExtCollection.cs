using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace ExtLibrary.DataGridExtension
{
    /// <summary>
    /// An observable list that can also change without notifying, until Refresh is called.
    /// </summary>
    public interface IExtCollection : IList, INotifyCollectionChanged
    {
        void AddRange(IEnumerable collection);
        void SilentAdd(object item);
        void SilentClear();
        void Refresh();
    }

    /// <summary>
    /// Typed version of <see cref="IExtCollection"/>.
    /// </summary>
    /// <typeparam name="T">The type of the items.</typeparam>
    public interface IExtCollection<T> : IExtCollection, IList<T>
    {
        void AddRange(IEnumerable<T> collection);
        void SilentAdd(T item);
    }
}

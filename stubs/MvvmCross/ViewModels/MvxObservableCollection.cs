// Stand-in for MvvmCross (not served here): an observable collection that adds or replaces many items with one notification.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace MvvmCross.ViewModels
{
    public class MvxObservableCollection<T> : ObservableCollection<T>
    {
        public MvxObservableCollection()
        {
        }

        public MvxObservableCollection(IEnumerable<T> items) : base(items)
        {
        }

        /// <summary>
        /// Appends the items and raises one Add notification holding all of them at their start index.
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            CheckReentrancy();
            var added = items.ToList();
            if (added.Count == 0)
                return;
            var startIndex = Count;
            foreach (var item in added)
                Items.Add(item);
            OnCountAndIndexerChanged();
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, added, startIndex));
        }

        /// <summary>
        /// Replaces the whole content and raises one Reset notification.
        /// </summary>
        public void ReplaceWith(IEnumerable<T> items)
        {
            CheckReentrancy();
            var replacement = items.ToList();
            Items.Clear();
            foreach (var item in replacement)
                Items.Add(item);
            OnCountAndIndexerChanged();
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        private void OnCountAndIndexerChanged()
        {
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
        }
    }
}

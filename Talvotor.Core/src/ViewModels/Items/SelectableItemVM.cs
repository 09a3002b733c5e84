/*
 * A selectable list entry with an id and a text value; every assignment to Selected raises a
 * change notification, even when the value is unchanged.
 */
using System.Linq.Expressions;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Items
{
    public class SelectableItemVM : MvxViewModel
    {
        private bool _selected;

        public int Id { get; set; }

        public string Value { get; set; }

        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
                RaisePropertyChanged(() => Selected);
            }
        }

        public bool FirstItem { get; set; }
    }
}

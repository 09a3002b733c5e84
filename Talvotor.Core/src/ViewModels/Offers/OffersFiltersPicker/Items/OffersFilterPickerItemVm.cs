/*
 * One row in the filter picker, pairing a display title with the raw filter value.
 */
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Offers.OffersFiltersPicker.Items
{
    public class OffersFilterPickerItemVm : MvxViewModel
    {
        public string Title { get; set; }

        private bool _isSelected;
        /// <summary>
        /// Only IsSelected raises change notifications, so toggling updates the row while Title and
        /// Value stay as set at creation.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public object Value { get; set; }
    }
}

/*
 * Lets the user choose values for one offer filter that arrives as the navigation parameter.
 * Prepare wraps each of the filter's values in a picker row and marks the row selected when the
 * filter's current selection contains that value. Toggling only flips the row flag, so nothing
 * reaches the filter until Apply or Reset. Apply writes the selected row values back into the
 * filter object it was given, and Reset calls the filter's own reset. Both then publish an
 * OffersFilterChangedMessage and close the screen, so listeners reload using the changed filter.
 */
using System.Linq;
using Talvotor.Core.Messages.Offers;
using Talvotor.Core.Model;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Offers.OffersFilters.Items;
using Talvotor.Core.ViewModels.Offers.OffersFiltersPicker.Items;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Talvotor.Core.Localization;

namespace Talvotor.Core.ViewModels.Offers.OffersFiltersPicker
{
    public class OffersFiltersPickerViewModel : BaseViewModel, IMvxViewModel<IOffersFilterItemVm>
    {
        #region Fields

        private IOffersFilterItemVm _filterItem;
        private MvxObservableCollection<OffersFilterPickerItemVm> _pickerItems;

        #endregion

        #region Commands

        public IMvxCommand ToggleSelectionCommand { get; private set; }

        public IMvxCommand ApplyCommand { get; private set; }

        public IMvxCommand ResetCommand { get; private set; }

        #endregion

        #region Properties

        public IOffersFilterItemVm FilterItem => _filterItem;

        public MvxObservableCollection<OffersFilterPickerItemVm> PickerItems => _pickerItems;

        #endregion

        public OffersFiltersPickerViewModel()
        {
            InitializeCommands();
        }

        /// <summary>
        /// Must run before Apply or Reset, since both dereference _filterItem. A null
        /// SelectedValues leaves every row unselected rather than throwing.
        /// </summary>
        public void Prepare(IOffersFilterItemVm parameter)
        {
            _filterItem = parameter;
            // OfType<object> turns the non-generic IList into a LINQ sequence, and rows keep the
            // filter's value order.
            _pickerItems = new MvxObservableCollection<OffersFilterPickerItemVm>(_filterItem.Values.OfType<object>().Select(v => new OffersFilterPickerItemVm()
            {
                Title = GetTitleForValue(v),
                IsSelected = _filterItem.SelectedValues?.Contains(v) ?? false,
                Value = v
            }));
        }

        private void InitializeCommands()
        {
            ToggleSelectionCommand = new MvxCommand<OffersFilterPickerItemVm>(item => {
                item.IsSelected = !item.IsSelected;
            }); 
            ApplyCommand = new MvxCommand(() => {
                // Builds a new list that replaces the filter's selection rather than editing it.
                // With no rows selected, the filter gets an empty list, not null.
                _filterItem.SelectedValues = PickerItems.Where(i => i.IsSelected).Select(i => i.Value).ToList();
                
                Messenger.Publish(new OffersFilterChangedMessage(this));
                NavigationService.Close(this);
            });
            ResetCommand = new MvxCommand(() => { 
                // What a reset leaves behind depends on the filter's own ResetValues. The picker
                // rows are not updated because the screen closes straight after.
                _filterItem.ResetValues();

                Messenger.Publish(new OffersFilterChangedMessage(this));
                NavigationService.Close(this);
            });
        }

        /// <summary>
        /// Store types map to localized store names and categories map to their Name. Any other
        /// value falls back to ToString, and so does a StoreType outside the three listed cases, by
        /// breaking out to the final return.
        /// </summary>
        private string GetTitleForValue(object value)
        {
            switch (value)
            {
                case StoreType type:
                    switch (type)
                    {
                        case StoreType.Talvotor:
                            return CommonResources.StoreTalvotor;
                        case StoreType.Galvalix:
                            return CommonResources.StoreGalvalix;
                        case StoreType.Arsenal:
                            return CommonResources.StoreArsenal;
                    }
                    break;
                case OfferCategoryItemVm category:
                    return category.Name;
                default:
                    return value.ToString();
            }
            return value?.ToString();
        }
    }
}

/*
 * Shows a list of offer filter items handed in at navigation and lets the user open a picker for
 * any one of them; PickValueCommand passes the tapped item on to OffersFiltersPickerViewModel, so
 * the picker works on the same item instance the list holds.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System.Collections.Generic;
using Talvotor.Core.Localization;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Offers.OffersFilters.Items;
using Talvotor.Core.ViewModels.Offers.OffersFiltersPicker;

namespace Talvotor.Core.ViewModels.OffersFilters;

public class OffersFiltersViewModel : BaseViewModel, IMvxViewModel<List<IOffersFilterItemVm>>
{
    private List<IOffersFilterItemVm>? _filterItems;

    public IMvxCommand<IOffersFilterItemVm> PickValueCommand { get; private set; }

    public List<IOffersFilterItemVm>? FilterItems
    {
        get => _filterItems;
        private set => SetProperty(ref _filterItems, value);
    }

    public OffersFiltersViewModel()
    {
        Title = CommonResources.Filter;
        InitializeCommands();
    }

    /// <summary>
    /// Writes the field directly, so no change notification is raised; this relies on Prepare
    /// running before the view first reads FilterItems.
    /// </summary>
    public void Prepare(List<IOffersFilterItemVm>? parameter) => _filterItems = parameter;

    private void InitializeCommands()
    {
        PickValueCommand = new MvxCommand<IOffersFilterItemVm>(filterItem =>
        {
            NavigationService.Navigate<OffersFiltersPickerViewModel, IOffersFilterItemVm>(filterItem);
        });
    }
}

/*
 * Represents one catalogue filter row and the values the user has chosen for it. The constructor
 * keeps only the values that appear both in the filter and in the previously applied filter.
 * ChooseFilterItemsCommand opens CatalogueFilterSelectorViewModel with every value marked by the
 * current selection, and the chosen set is replaced when a result arrives. Each chosen element
 * carries a callback that removes it from the set. Every change goes through RecalculateSize, and
 * GetAppliedFilter turns the current set back into an AppliedFilter by id.
 */
using Talvotor.API.Models.Catalogue;
using Talvotor.Core.Messages.Catalogue;
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Base.ResultAwaiting;
using Talvotor.Core.ViewModels.Base.ResultSetting;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace Talvotor.Core.ViewModels.Catalogue.Items
{
    public class CatalogueFilterItemVM : BaseViewModel, IResultAwaitingViewModel<IEnumerable<CatalogueFilterItemElementVM>>
    {
        public IMvxCommand ChooseFilterItemsCommand => _chooseFilterItemsCommand ?? (_chooseFilterItemsCommand = new MvxAsyncCommand(OnChooseFilterItems));
        private IMvxCommand _chooseFilterItemsCommand;

        public MvxObservableCollection<CatalogueFilterItemElementVM> CurrentFilterItemElements { get; }

        public string Name { get => _name; set => SetProperty(ref _name, value); }
        private string _name;

        public bool HideCollection
        {
            get => _hideCollection;
            set => SetProperty(ref _hideCollection, value);
        }

        private bool _hideCollection;

        /// <summary>
        /// The full filter definition. Its Values list is the pool from which the chosen set is
        /// drawn.
        /// </summary>
        private Filter _initialFilter;

        public CatalogueFilterItemVM(Filter filter, AppliedFilter appliedFilter)
        {
            _initialFilter = filter;
            CurrentFilterItemElements = new MvxObservableCollection<CatalogueFilterItemElementVM>();
            Name = filter.Name;
            LoadFilterItems(appliedFilter);
        }

        public override void Prepare()
        {
            base.Prepare();
        }

        /// <summary>
        /// Clearing still calls RecalculateSize, so the empty row is hidden and a redraw is
        /// announced.
        /// </summary>
        public void ResetFilterItem()
        {
            CurrentFilterItemElements.Clear();
            RecalculateSize();
        }

        /// <summary>
        /// Only ids are copied. For example, chosen elements with ids 4 and 9 produce Values
        /// [{Id=4},{Id=9}], alongside the filter's own Id and DataType.
        /// </summary>
        public AppliedFilter GetAppliedFilter()
        {
            return new AppliedFilter
            {
                Id = _initialFilter.Id,
                DataType = _initialFilter.DataType,
                Values = CurrentFilterItemElements.Select(SetupAppliedFilterValue).ToList()
            };
        }

        private void LoadFilterItems(AppliedFilter appliedFilter)
        {
            if(_initialFilter?.Values != null)
            {
                if(appliedFilter?.Values != null)
                {
                    // For example, filter values A, B and C with applied ids B and X give [B]. X
                    // is dropped because only filter values are kept. These elements are created
                    // with IsSelected false, and the lazy query is enumerated by ReplaceWith.
                    var itemVms = _initialFilter.Values.
                        Where(fv => appliedFilter.Values.Any(afv => afv.Id == fv.Id)).
                        Select(fv => SetupItemSelectedState(fv));

                    CurrentFilterItemElements.ReplaceWith(itemVms);
                }
            }
            // Runs even when nothing was loaded, so a row with no applied values starts hidden.
            RecalculateSize();
        }
        
        private async Task OnChooseFilterItems()
        {
            if(_initialFilter?.Values != null)
            {
                // This is a lazy sequence. Each enumeration builds new element view models and
                // checks membership in CurrentFilterItemElements at that moment, matching by
                // FilterValue.Id.
                IEnumerable<CatalogueFilterItemElementVM> elements = _initialFilter.Values.Select(fv => SetupItemSelectedState(fv, CurrentFilterItemElements.Any(b => b.FilterValue.Id == fv.Id)));

                try
                {
                    var bundle = new CatalogueFilterSelectorBundle
                    {
                        FilterItemElements = elements,
                        Title = Name,
                    };

                    // Navigation exceptions are caught and discarded, and the current selection
                    // stays as it was.
                    await NavigationService.NavigateSubscribingToResult<CatalogueFilterSelectorViewModel, CatalogueFilterSelectorBundle, IEnumerable<CatalogueFilterItemElementVM>>(this, bundle);
                }
                catch (Exception)
                {
                    
                }
            }
        }

        #region IResultAwaitingViewModel

        MvxSubscriptionToken IResultAwaitingViewModel<IEnumerable<CatalogueFilterItemElementVM>>.ResultAwaitingToken { get; set; }
        bool IResultAwaitingViewModel<IEnumerable<CatalogueFilterItemElementVM>>.ResultSet(IResultSettingViewModel<IEnumerable<CatalogueFilterItemElementVM>> sender, IEnumerable<CatalogueFilterItemElementVM> newSelectedFilterElements)
        {
            // A null result leaves the selection unchanged but still reports the result as
            // handled.
            if (newSelectedFilterElements is null)
                return true;

            // The replacement and recalculation run on the main thread, so collection change
            // notifications are raised there.
            InvokeOnMainThread(() =>
            {
                CurrentFilterItemElements.ReplaceWith(newSelectedFilterElements);
                RecalculateSize();
            });
            return true;
        }

        #endregion

        #region CatalogueFilterItemElementVM

        private CatalogueFilterItemElementVM SetupItemSelectedState(FilterValue filterValue, bool isSelected = false)
        {
            // The callback captures this row. Removing an element through its own callback
            // therefore shrinks this row's set and recalculates its size.
            return new CatalogueFilterItemElementVM(filterValue, thisItem =>
            {
                CurrentFilterItemElements.Remove(thisItem);
                RecalculateSize();
            })
            {
                IsSelected = isSelected,
            };
        }

        private AppliedFilterValue SetupAppliedFilterValue(CatalogueFilterItemElementVM item)
        {
            return new AppliedFilterValue
            {
                Id = item.FilterValue.Id,
            };
        }

        private void RecalculateSize()
        {
            // The row is hidden exactly when no element is chosen. The redraw message is published
            // on every recalculation, even if HideCollection did not change.
            HideCollection = CurrentFilterItemElements.Count() == 0;
            Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish(new FilterItemRedrawMessage(this));
        }

        #endregion
    }
}

/*
 * Lets the user pick a city from a location list, narrow it with search text and submit the
 * choice. Initialize loads the list through the cabinet service, shows it and marks the city
 * already stored in AppSettings. Search builds Items as a filtered subset of that same list.
 * Tapping an item records its value and index. OnNextExecute stores the city and, when Prepare
 * received a source and the user is authorized, saves the profile. It then either reports
 * registration and opens the main screen or closes, returning the city string.
 */
using Talvotor.Core.Enums;
using Talvotor.Core.Extensions;
using Talvotor.Core.Localization.Cabinet;
using Talvotor.Core.Services;
using Talvotor.Core.Services.Basket;
using Talvotor.Core.Services.Cabinet;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Base.ResultSetting;
using Talvotor.Core.ViewModels.Items;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System.Windows.Input;

namespace Talvotor.Core.ViewModels.Cabinet
{
    public class CityViewModel : NextViewModel<object>, IResultSettingViewModel<string>
    {
        /// <summary>
        /// Set only in Prepare. When it stays null, OnNextExecute stores the city but saves nothing
        /// and does not navigate.
        /// </summary>
        private CameFromCity? _cameFromCity;
        private readonly IAnalyticsService _analyticsService;
        private readonly IDeliveryVMService _deliveryVMService;

        public CityViewModel(IAnalyticsService analyticsService, IDeliveryVMService deliveryVMService)
        {
            _analyticsService = analyticsService;
            _deliveryVMService = deliveryVMService;
            Title = CabinetResources.City;
        }

        public override void Prepare(object parameter)
        {
            // The parameter is cast directly, so the caller must pass a CameFromCity value.
            _cameFromCity = (CameFromCity)parameter;
        }

        /// <summary>
        /// The full list as loaded. Items is either this same collection or a filtered one holding
        /// the same item objects, so Selected and FirstItem flags are shared between them.
        /// </summary>
        private MvxObservableCollection<SelectableItemVM> _originalItems;

        private MvxObservableCollection<SelectableItemVM> _items;
        public MvxObservableCollection<SelectableItemVM> Items
        {
            get => _items;
            set => SetProperty(ref _items, value);
        }

        private int? _chosenIndex;
        public int? ChosenIndex
        {
            get => _chosenIndex;
            // Setting any index, null included, enables Next. When opened from registration, a
            // city's index set here submits at once, so tapping a city completes the step.
            set
            {
                SetProperty(ref _chosenIndex, value);

                NextEnabled = true;

                if (_cameFromCity == CameFromCity.Registration && value != null)
                {
                    OnNextExecute();
                }
            }
        }

        /// <summary>
        /// Value of the last tapped item. OnNextExecute writes it to AppSettings.UsersCity and
        /// returns it as the screen result.
        /// </summary>
        private string _chosenCityValue;

        private string _searchText;
        public string SearchText
        {
            get => _searchText;
            set => SetProperty(ref _searchText, value);
        }

        /// <summary>
        /// True whenever a customer token is stored. Without one, OnNextExecute cannot save the
        /// profile.
        /// </summary>
        public bool Authorized
        {
            get
            {
                if (!string.IsNullOrEmpty(AppSettings.CustomerToken))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        private ICabinetVmService _cabinetVmService;

        protected ICabinetVmService CabinetVmService => _cabinetVmService ??= Mvx.IoCProvider.Resolve<ICabinetVmService>();

        private MvxCommand _searchCommand;
        public MvxCommand SearchCommand => _searchCommand ??= new MvxCommand(OnSearchExecute);

        /// <summary>
        /// Any selection is dropped before filtering, because the chosen item may disappear from
        /// the new list.
        /// </summary>
        private void OnSearchExecute()
        {
            ChosenIndex = null;
            NextEnabled = false;
            _originalItems?.ForEach(x => x.Selected = false);
            Items?.ForEach(x => x.Selected = false);

            if (string.IsNullOrEmpty(SearchText))
            {
                Items = _originalItems;

                SetTopSeparator();
                return;
            }

            // The match ignores case on both sides. For example, search text "ber" keeps an item
            // whose value is "Berlin".
            Items = _originalItems
                ?.Where(c => c.Value.ToLower().Contains(SearchText.ToLower()))
                .ToMvxObservableCollection();

            SetTopSeparator();
        }

        protected override async void OnNextExecute()
        {
            // Stored before the save is attempted, so the setting changes even when the save fails
            // or the user is not authorized.
            AppSettings.UsersCity = _chosenCityValue;

            if (_cameFromCity != null)
            {
                IsLoading = true;

                var success = false;

                // For an unauthorized user, success stays false, so the method returns after
                // loading ends, with no navigation.
                if (Authorized)
                {
                    success = await CabinetVmService.Edit(AppSettings.UsersName, AppSettings.UsersSurname, 
                        AppSettings.UsersEmail, AppSettings.UsersCity, AppSettings.UsersBirthdate,
                        AppSettings.UsersGender, OnUnbindCTS);
                }

                IsLoading = false;

                if (!success)
                {
                    return;
                }

                switch (_cameFromCity)
                {
                    case CameFromCity.Registration:
                        // Both flags are always reported as true, and the city is sent through
                        // GetTranslit.
                        var isMailingAllowed = true;
                        var isEmailConfirmed = true;
                        _analyticsService.OnRegistration(
                            AppSettings.CustomerId, 
                            AppSettings.UsersEmail, 
                            AppSettings.UsersPhone, 
                            _deliveryVMService.GetTranslit(AppSettings.UsersCity), 
                            isMailingAllowed,
                            isEmailConfirmed);
                        await NavigationService.Navigate<MainViewModel>();
                        break;
                    default:
                        await NavigationService.CloseSettingResult(this, _chosenCityValue);
                        break;
                }
            }
        }

        private ICommand _selectionChangedCommand;
        public ICommand SelectionChangedCommand => _selectionChangedCommand ??= new MvxCommand<SelectableItemVM>(OnItemSelected);

        /// <summary>
        /// _chosenCityValue must be set before ChosenIndex. Setting the index can submit at once
        /// during registration, and that submit reads the value.
        /// </summary>
        protected void OnItemSelected(SelectableItemVM item)
        {
            Items?.ForEach(x => x.Selected = false);
            item.Selected = true;

            _chosenCityValue = item?.Value;
            ChosenIndex = item?.Id;
        }

        public override async Task Initialize()
        {
            _originalItems = new MvxObservableCollection<SelectableItemVM>();
            Items = new MvxObservableCollection<SelectableItemVM>();

            IsLoading = true;
            _originalItems = await CabinetVmService.LoadLocationsList(OnUnbindCTS);
            IsLoading = false;

            // Items shares the loaded collection until the first non-empty search replaces it.
            Items = _originalItems;
            SetTopSeparator();

            CheckPreviouslySelected();
        }

        /// <summary>
        /// Marks the item whose value equals the stored city. It does not set ChosenIndex, so Next
        /// is not enabled by this.
        /// </summary>
        private void CheckPreviouslySelected()
        {
            Items?.ForEach(x =>
            {
                if (AppSettings.UsersCity == x.Value)
                {
                    x.Selected = true;
                }
                else
                {
                    x.Selected = false;
                }
            });
        }

        /// <summary>
        /// Flags are cleared on both lists because they share items. Then only the first visible
        /// item is marked; after a search leaving two matches, the first match gets the flag.
        /// </summary>
        private void SetTopSeparator()
        {
            _originalItems?.ForEach(x => x.FirstItem = false);
            Items?.ForEach(x => x.FirstItem = false);

            if (Items?.Count >= 1)
            {
                Items[0].FirstItem = true;
            }
        }
    }
}

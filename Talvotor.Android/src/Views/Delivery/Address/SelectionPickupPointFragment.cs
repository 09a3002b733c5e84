/*
 * Shows a modal pickup-point picker with a title, a close button and a two-page pager, a map page
 * and a list page. Each page is a child fragment on this fragment's binding context, so both use
 * the same SelectPickupAddressViewModel. The current page and ViewModel.PageSelected follow each
 * other: a page change calls SetToolbarAppearance, and the binding made in Bind carries
 * ViewModel.PageSelected back to the PageSelected property, whose setter moves the pager.
 * OnViewCreated sets up the toolbar and pager before binding, since that setter needs
 * _fragmentPager.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Tabs;
using Talvotor.Android.Controls.BindableViewPager;
using Talvotor.Android.Presenter.Attributes;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Basket.Delivery;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;

namespace Talvotor.Android.Views.Delivery.Address
{
    public class SelectionPickupPointFragment : BaseModalFragment<SelectPickupAddressViewModel>
    {
        /// <summary>
        /// Bound two-way in spirit: true moves the pager to the map page, false to the list page.
        /// </summary>
        public bool PageSelected
        {
            get => _pageSelected;
            set
            {
                _pageSelected = value;
                if (value)
                {
                    // Calls the pager even when it already shows that page, as happens when the
                    // value came from SetToolbarAppearance.
                    _fragmentPager.SetCurrentItem(0, true);
                }
                else
                {
                    _fragmentPager.SetCurrentItem(1, true);
                }
            }
        }

        /// <summary>
        /// Starts true to match page 0, the pager's first page.
        /// </summary>
        public bool _pageSelected = true;

        private ImageButton _closeButton; 
        private SearchView _searchView;
        private BindableFragmentPager _fragmentPager;
        private TabLayout _tabLayout;

        private TextView _titleTextView;
        public SelectionPickupPointFragment() : base(Resource.Layout.fragment_selection_pickup_point, int.MinValue)
        {
            // Set before the view exists; InitializeToolbar copies it into the title text view.
            Title = "Пункты выдачи";
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            _closeButton = view.FindViewById<ImageButton>(Resource.Id.closeButton);
            _searchView = view.FindViewById<SearchView>(Resource.Id.searchView);
            _titleTextView = view.FindViewById<TextView>(Resource.Id.titleTextView);
            InitializeToolbar();

            _tabLayout = view.FindViewById<TabLayout>(Resource.Id.delivery_address_tab_layout);
            _fragmentPager = view.FindViewById<BindableFragmentPager>(Resource.Id.fragment_pager_delivery_address);
            InitializeViewPager();

            SetToolbarAppearance();
            Bind();
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        private void InitializeToolbar()
        {
            _titleTextView.Text = Title;
            _closeButton.Click += (_, __) => ViewModel?.CloseCommand.Execute();

            // Invisible hides the search view but keeps its space in the layout.
            _searchView.Visibility = ViewStates.Invisible;
        }

        private void InitializeViewPager()
        {
            var adapter = new BindablePagerAdapter(RequireContext(), BindingContext, ChildFragmentManager);
            adapter.TitleForPosition += position =>
            {
                return position switch
                {
                    0 => "Карта",
                    1 => "Список",
                    _ => string.Empty,
                };
            };

            // The view-model argument is unused because both pages share this fragment's binding
            // context; positions past 1 yield no fragment.
            adapter.FragmentCreator += (position, viewModel) =>
            {
                return position switch
                {
                    0 => new PickupPointsMapFragment { BindingContext = BindingContext },
                    1 => new PickupPointsListFragment { BindingContext = BindingContext },
                    _ => null
                };
            };

            _fragmentPager.Adapter = adapter;

            // The tabs are linked after the adapter is set, so the tab layout can build one tab
            // per page.
            _tabLayout.SetupWithViewPager(_fragmentPager);
            _fragmentPager.PageSelected += (_, args) =>
            {
                SetToolbarAppearance();
            };

            // Two entries of the same view model give the adapter its two pages; FragmentCreator
            // does not read these items.
            var viewModels = new SelectPickupAddressViewModel[]
            {
                ViewModel,
                ViewModel
            };

            adapter.ItemsSource = viewModels;
        }

        private void SetToolbarAppearance()
        {
            // Writes true for page 0 and false for any other page; this is the only path from the
            // pager to the view model.
            if (_fragmentPager.CurrentPageIndex == 0)
            {
                ViewModel.PageSelected = true;
            }
            else
            {
                ViewModel.PageSelected = false;
            }
        }

        private void Bind()
        {
            var bindingSetFluent = this.CreateBindingSet<SelectionPickupPointFragment, SelectPickupAddressViewModel>();
            bindingSetFluent.Bind(this)
                .For(x => x.PageSelected)
                .To(vm => vm.PageSelected);


            // Apply makes the binding live, which can push the current ViewModel.PageSelected into
            // the property at once and so move the pager.
            bindingSetFluent.Apply();
        }

    }
}

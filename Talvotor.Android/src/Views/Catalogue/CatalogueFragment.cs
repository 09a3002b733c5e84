/*
 * Base for catalogue screens that adds a search view on top of the offer-menu search fragment,
 * with the fragment itself as the query listener. Device back first clears a non-empty query and
 * submits the empty text. Only an empty query lets back go on.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Talvotor.Android.Views.Base;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.ViewModels.Catalogue;
using Talvotor.Core.Localization.Catalogue;
using Talvotor.Core.Extensions;

namespace Talvotor.Android.Views.Catalogue;
public abstract class CatalogueFragment<T> : CatalogSearchFragment<T> where T : CatalogueViewModel
{
    private SearchView? _searchView;
    protected CatalogueFragment(int layoutId) : base(layoutId, Resource.Menu.menu_offer)
    {
    }

    public override void OnViewCreated(View view, Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);
        _searchView = view.FindViewById<SearchView>(Resource.Id.searchView);
        _searchView.SetOnQueryTextListener(this);
        _searchView.SetQueryHint(CatalogueResources.Search);
    }

    /// <summary>
    /// Device back clears a non-empty query first, on a tab's root too.
    /// </summary>
    public override bool OnBackPressed()
    {
        // An empty query returns false and leaves the press to the caller.
        if (_searchView!.Query.IsNullOrEmpty())
        {
            return false;
        }
        OnBackPressedCallback();
        return true;
    }

    protected override void OnBackPressedCallback()
    {
        if (!_searchView!.Query.IsNullOrEmpty())
        {
            // Passing true submits the cleared query, so the listener also sees the empty search.
            _searchView?.SetQuery(string.Empty, true);
        }
        else
        {
            base.OnBackPressedCallback();
        }
    }
}

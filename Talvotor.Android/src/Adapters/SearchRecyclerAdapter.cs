/*
 * Specializes the header/footer adapter so the header holds a search box. Its query listener is
 * set, and its hint and no-results text come from localized resources. The footer is the loader
 * layout. The header is either the default search layout or one passed in. After inflation the raw
 * header view goes to HeaderViewCreated, then the built holder goes to TuneHeaderView.
 */
using Android.Views;
using Talvotor.Core.ViewModels.Base;
using Talvotor.Core.Localization.Catalogue;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;

namespace Talvotor.Android.Adapters;

public class SearchRecyclerAdapter : HeaderFooterRecyclerAdapter
{
    private readonly SearchView.IOnQueryTextListener _queryTextListener;
    public Action<View>? HeaderViewCreated { get; set; }

    public SearchRecyclerAdapter(IMvxBindingContext bindingContext, SearchView.IOnQueryTextListener queryTextListener,
        IIncrementalLoadingViewModel? vm = null) : base(bindingContext, Resource.Layout.header_search,
        Resource.Layout.footer_loader, vm)
    {
        // The listener is stored here because header holders are created later, when the
        // RecyclerView first asks for the header row.
        _queryTextListener = queryTextListener;
    }

    public SearchRecyclerAdapter(IMvxBindingContext bindingContext, SearchView.IOnQueryTextListener queryTextListener, int searchLayout,
        IIncrementalLoadingViewModel? vm = null) : base(
        bindingContext, searchLayout, Resource.Layout.footer_loader,
        vm)
    {
        _queryTextListener = queryTextListener;
    }

    protected override RecyclerView.ViewHolder CreateHeaderViewHolder(ViewGroup parent, int viewType)
    {
        MvxAndroidBindingContext bindingContext = new MvxAndroidBindingContext(parent.Context,
            BindingContext!.LayoutInflaterHolder);

        View view = bindingContext.BindingInflate(viewType, parent, false);

        // Both lookups tolerate a layout without the view: a missing search view or text view is
        // skipped.
        var searchView = view.FindViewById<SearchView>(Resource.Id.searchView);
        searchView?.SetOnQueryTextListener(_queryTextListener);
        searchView?.SetQueryHint(CatalogueResources.Search);

        var searchNotFound = view.FindViewById<TextView>(Resource.Id.searchNotFound);
        if (searchNotFound is not null)
        { 
            searchNotFound.Text = CatalogueResources.SearchNoResults;
        }

        // HeaderViewCreated receives the inflated view before it is wrapped in a holder and before
        // TuneHeaderView runs.
        HeaderViewCreated?.Invoke(view);

        var viewHolder = new HeaderViewHolder(view, bindingContext);
        TuneHeaderView?.Invoke(viewHolder);
        return viewHolder;
    }

    protected override RecyclerView.ViewHolder CreateFooterViewHolder(ViewGroup parent, int viewType)
    {
        // The footer gets no search-specific setup; it is built exactly as in the base adapter.
        return base.CreateFooterViewHolder(parent, viewType);
    }
}

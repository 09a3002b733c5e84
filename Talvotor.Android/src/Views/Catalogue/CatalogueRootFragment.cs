/*
 * Top catalogue screen, shown as a tab with a localized title and icon. It lays the catalogue
 * items out in a three-column grid and returns false for SetupNavigation.
 */
using Android.OS;
using Android.Views;
using AndroidX.Lifecycle;
using AndroidX.RecyclerView.Widget;
using MvvmCross.DroidX.RecyclerView;
using Talvotor.Android.Presenter.Attributes;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using Talvotor.Core.ViewModels.Catalogue;
using GridLayoutManager = AndroidX.RecyclerView.Widget.GridLayoutManager;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;
using Talvotor.Core.Localization.Catalogue;

namespace Talvotor.Android.Views.Catalogue;

public class CatalogueRootFragment : CatalogueFragment<CatalogueRootViewModel>
{
    public CatalogueRootFragment() : base(Resource.Layout.fragment_catalogue_list)
    {
    }

    protected override bool SetupNavigation => false;

    /// <summary>
    /// Items fill rows of three, so seven items take three rows of 3, 3 and 1.
    /// </summary>
    private const int GridColumnsCount = 3;

    public override void OnViewCreated(View view, Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.catalogue_recycler_view);

        var layoutManager = new GridLayoutManager(Context, GridColumnsCount);
        recyclerView!.SetLayoutManager(layoutManager);
    }

    /// <summary>
    /// Always returns a tab presentation attribute carrying the localized catalogue title and the
    /// outline icon.
    /// </summary>
    public override MvxBasePresentationAttribute? PresentationAttribute(MvxViewModelRequest request)
    {
        return new TabFragmentPresentationAttribute(CatalogueResources.Title,
            Resource.Drawable.ic_menu_dothumb_outline);
    }
}

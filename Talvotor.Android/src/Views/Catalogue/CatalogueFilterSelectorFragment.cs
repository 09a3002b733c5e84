/*
 * Presents the screen for choosing catalogue filter values in a tab as a pushed fragment, with no
 * presentation hint.
 */
using Android.OS;
using Android.Views;
using Talvotor.Android.Presenter;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Catalogue.Items;

namespace Talvotor.Android.Views.Catalogue;
public class CatalogueFilterSelectorFragment :
    BaseTabPushFragment<CatalogueFilterSelectorViewModel>
{
    public CatalogueFilterSelectorFragment() : base(Resource.Layout.fragment_catalogue_filter_choose, PresentationHint.None)
    {
    }
}

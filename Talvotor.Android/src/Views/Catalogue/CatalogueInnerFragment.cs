/*
 * Shows a catalogue subsection and binds its recycler to the view model's Items.
 */
using Android.OS;
using Android.Views;
using Talvotor.Core.ViewModels.Catalogue;
using MvvmCross.DroidX.RecyclerView;

namespace Talvotor.Android.Views.Catalogue;

public class CatalogueInnerFragment : CatalogueFragment<CatalogueInnerViewModel>
{
    public CatalogueInnerFragment() : base(Resource.Layout.fragment_catalogue_inner)
    {
    }

    public override void OnViewCreated(View view, Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.catalogue_inner_recycler);

        // Disposing the binding set at the end of the method applies the binding, since Apply is
        // never called here.
        using var set = CreateBindingSet();
        set.Bind(recyclerView)
            .For(r => r.ItemsSource)
            .To(vm => vm.Items);
    }
}

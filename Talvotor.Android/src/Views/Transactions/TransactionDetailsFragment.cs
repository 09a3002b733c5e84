/*
 * Modal transaction details list. Once the view exists, its recycler gets a header/footer adapter
 * built with the modal header layout and the large modal footer layout, and no view model.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Talvotor.Android.Adapters;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Transactions.Details;
using MvvmCross.DroidX.RecyclerView;

namespace Talvotor.Android.Views.Transactions;

public class TransactionDetailsFragment() : BaseModalFragment<TransactionDetailsViewModel>(Resource.Layout.fragment_transaction_details, int.MinValue)
{
    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);
        
        var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.cart_recycler_view)!;
        recyclerView.Adapter = new HeaderFooterRecyclerAdapter(BindingContext, 
            Resource.Layout.view_modal_header, Resource.Layout.view_big_modal_footer);
    }
}

/*
 * Holds one filter row whose nested recycler lists its values horizontally and reuses item views
 * from the pool passed in by the adapter.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace Talvotor.Android.Views.Catalogue;

public class CatalogueFilterItemViewHolder : MvxRecyclerViewHolder
{
    public CatalogueFilterItemViewHolder(View itemView, IMvxAndroidBindingContext context,
        RecyclerView.RecycledViewPool pool)
        : base(itemView, context)
    {
        // The nested recycler's setup is deferred through DelayBind to the holder's binding step.
        this.DelayBind(() => { BindControls(itemView, pool); });
    }

    private void BindControls(View view, RecyclerView.RecycledViewPool pool)
    {
        var recycler = ItemView.FindViewById<MvxRecyclerView>(Resource.Id.filter_item_recycler);
        recycler.SetRecycledViewPool(pool);
        var layoutManager = new LinearLayoutManager(view.Context, LinearLayoutManager.Horizontal, false);
        recycler.SetLayoutManager(layoutManager);
    }
}

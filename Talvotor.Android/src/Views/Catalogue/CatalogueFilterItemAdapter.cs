/*
 * Creates view holders for catalogue filter rows. Each holder gets its own Android binding
 * context, and all of them share one recycled-view pool.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace Talvotor.Android.Views.Catalogue;

public class CatalogueFilterItemAdapter : MvxRecyclerAdapter
{
    /// <summary>
    /// Shared by the nested recyclers of every holder this adapter creates, so item views from one
    /// row's list can be reused in another's.
    /// </summary>
    private readonly RecyclerView.RecycledViewPool mSharedPool = new();

    /// <summary>
    /// A context that is not an IMvxAndroidBindingContext makes this cast throw an
    /// InvalidCastException.
    /// </summary>
    public CatalogueFilterItemAdapter(IMvxBindingContext? bindingContext)
        : base((IMvxAndroidBindingContext)bindingContext)
    {
    }

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        var bindingContext = new MvxAndroidBindingContext(parent.Context, 
            BindingContext.LayoutInflaterHolder);
        var inflatedView = InflateViewForHolder(parent, viewType, bindingContext);
        return new CatalogueFilterItemViewHolder(inflatedView, bindingContext, mSharedPool) { Id = viewType };
    }
}

/*
 * Home tab with a recycler list that uses the view model as its item source. A header at the top
 * shows the user's name and surname, read from AppSettings. An item decoration spaces the rows by
 * the normal margin.
 */
using Android.OS;
using Talvotor.Android.Adapters;
using Talvotor.Android.Decorators;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core;
using Talvotor.Core.Localization.Home;
using Talvotor.Core.ViewModels.Home;
using MvvmCross.DroidX.RecyclerView;

namespace Talvotor.Android.Views.Home;

public class HomeFragment : BaseTabFragment<HomeViewModel>
{
    /// <summary>
    /// Passes the tab title and icon to the tab base class.
    /// </summary>
    public HomeFragment() : base(
        Resource.Layout.fragment_home, 
        title: HomeResources.Title,
        Resource.Drawable.ic_home_16) { }
    
    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);
        
        var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.HomeRecyclerView);

        // A footerLayout of -1 means this list has no footer. The view model is passed as the
        // item source.
        var adapter = new HeaderFooterRecyclerAdapter(BindingContext, 
            headerLayout: Resource.Layout.fragment_home_recycler_view_header, 
            footerLayout: -1,
            vm: ViewModel)
        {
            TuneHeaderView = holder =>
            {
                // The text is read from AppSettings each time the header is tuned, not bound, so
                // changes show only when the header is tuned again.
                holder.ItemView.FindViewById<TextView>(Resource.Id.UserNameTextView).Text = AppSettings.UsersName;
                holder.ItemView.FindViewById<TextView>(Resource.Id.UserSurnameTextView).Text = AppSettings.UsersSurname;
            }
        };
        
        recyclerView.Adapter = adapter;
        
        // hasHeader true and hasFooter false must match the adapter's header and footer layouts
        // above.
        recyclerView.AddItemDecoration(new HeaderFooterItemDecoration(Resources.GetDimensionPixelSize(Resource.Dimension.normal_margin), 
            hasHeader: true, hasFooter:false));
    }
}

using View = Android.Views.View;

namespace Talvotor.Android.Controls.BindableViewPager
{
    /// <summary>
    /// Hands the page's item to onClick when the page is tapped.
    /// </summary>
    public class BindableViewPagerClickListener : Java.Lang.Object, View.IOnClickListener
    {
        private readonly object _dataContext;
        private readonly Action<object> _onClick;

        public BindableViewPagerClickListener(object dataContext, Action<object> onClick)
        {
            _dataContext = dataContext;
            _onClick = onClick;
        }

        public void OnClick(View v)
        {
            _onClick(_dataContext);
        }
    }
}

// Namespaces that files import but take no type from; declared so that the imports resolve.
namespace Talvotor.Android.Controls.BindableViewPager.Adapters { }
namespace Talvotor.Android.Controls.ItemDecoration { }
namespace Talvotor.Android.Controls.Other { }
namespace Talvotor.Android.Controls.Popup { }
namespace Talvotor.Android.ItemDecoration { }

/*
 * Empty view model that ties MainActivity to MvvmCross.
 */
using MvvmCross.ViewModels;

namespace Talvotor.Android.Views;
public class MainActivityViewModel : MvxViewModel
{
    public MainActivityViewModel()
    {
    }
}

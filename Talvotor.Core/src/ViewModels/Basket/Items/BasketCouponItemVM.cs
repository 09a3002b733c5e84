using MvvmCross.ViewModels;
using Talvotor.API.Models.Coupons;

namespace Talvotor.Core.ViewModels.Basket.Items;

/// <summary>
/// Coupon row of the basket; the basket screen toggles the selection while the list is shown.
/// </summary>
public class BasketCouponItemVM : MvxNotifyPropertyChanged
{
    private bool _isSelected;

    public Coupon Coupon { get; }

    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }

    public BasketCouponItemVM(Coupon coupon)
    {
        Coupon = coupon;
    }
}

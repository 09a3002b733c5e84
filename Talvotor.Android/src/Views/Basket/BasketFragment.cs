using Android.OS;
using Talvotor.Android.Views.Base.Fragment;
using Talvotor.Core.ViewModels.Basket;

namespace Talvotor.Android.Views.Basket;

/// <summary>
/// The basket pushed inside a tab: items, coupons, the bonus to write off, the sum and the order button.
/// </summary>
public class BasketFragment : BaseTabPushFragment<BasketViewModel>
{
    private CheckBox? _useBonusCheckBox;

    public BasketFragment() : base(Resource.Layout.fragment_basket)
    {
    }

    public override void OnViewCreated(View view, Bundle? savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);

        // The box shows UseBonus through its binding; a tap writes it back.
        _useBonusCheckBox = view.FindViewById<CheckBox>(Resource.Id.useBonusCheckBox)!;
        _useBonusCheckBox.CheckedChange += OnUseBonusChanged;
    }

    public override void OnDestroyView()
    {
        if (_useBonusCheckBox != null)
        {
            _useBonusCheckBox.CheckedChange -= OnUseBonusChanged;
            _useBonusCheckBox = null;
        }

        base.OnDestroyView();
    }

    private void OnUseBonusChanged(object? sender, CompoundButton.CheckedChangeEventArgs e)
    {
        // Each assignment starts a new preview, so only a real change is written.
        if (ViewModel.UseBonus != e.IsChecked)
            ViewModel.UseBonus = e.IsChecked;
    }
}

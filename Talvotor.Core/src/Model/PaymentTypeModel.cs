/*
 * Bindable payment option. Only Selected raises PropertyChanged, and it does so on every
 * assignment even when the value is unchanged; changes to Value and PaymentType do not notify
 * bound views.
 */
using Talvotor.API.Models.CRM;
using MvvmCross.ViewModels;
using System.Linq.Expressions;

namespace Talvotor.Core.Model;

public class PaymentTypeModel : MvxNotifyPropertyChanged
{
    public string Value { get; set; }
    public PaymentType PaymentType { get; set; }
    private bool _selected;
    public bool Selected
    {
        get => _selected;
        set
        {
            _selected = value;
            RaisePropertyChanged(() => Selected);
        }
    }
}

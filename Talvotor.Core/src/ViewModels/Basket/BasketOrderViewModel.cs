/*
 * Collects the customer's contact details for an order and forwards them, with the basket totals
 * received on entry, to the payment type screen. The constructor prefills name, email and phone
 * from AppSettings, and Prepare then copies prices, address, the pickup choice and items from the
 * incoming bundle. Each setter that affects validity re-evaluates ConfirmOrderCommand. That
 * command's can-execute check combines phone and email validity with a non-blank name and address.
 * Executing it packs the current values into a new BasketOrderBundle for PaymentTypeViewModel.
 */
using Talvotor.API.Models.Basket;
using Talvotor.Core.Exceptions;
using Talvotor.Core.Exceptions.Exceptions;
using Talvotor.Core.Extensions;
using Talvotor.Core.Helpers;
using Talvotor.Core.Localization.Basket;
using Talvotor.Core.Model.Bundle;
using Talvotor.Core.Services;
using Talvotor.Core.Services.Basket;
using Talvotor.Core.ViewModels.Base;
using MvvmCross.Commands;

namespace Talvotor.Core.ViewModels.Basket;

public class BasketOrderViewModel : BaseViewModel<BasketOrderBundle>
{
    /// <summary>
    /// Kept from Prepare only so that ApplyCoupons can be passed on. Confirming before Prepare has
    /// run would dereference null.
    /// </summary>
    private BasketOrderBundle _parametr;
    
    private IEnumerable<BasketItem> _items;
    protected IBasketVmService BasketVmService { get; private set;}

    private Delivery.Address.Items.AddressEntity _addressEntity;
    private DeliveryServiceModel _pickupDeliveryService;

    private bool _isSelfPickup;

    protected IAnalyticsService AnalyticsService;

    private IMvxCommand _confirmOrderCommand;

    /// <summary>
    /// Created lazily on first access. The constructor's property assignments already trigger that
    /// access through RaiseCanExecuteChanged.
    /// </summary>
    public IMvxCommand ConfirmOrderCommand => _confirmOrderCommand ?? (_confirmOrderCommand = new MvxAsyncCommand(OnConfirmOrderExecute, OnConfirmOrderCanExecute));

    private IMvxCommand _phoneEditingCommand;
    public IMvxCommand PhoneEditingCommand => _phoneEditingCommand ?? (_phoneEditingCommand = new MvxCommand(OnPhoneEditExecute));

    /// <summary>
    /// Seeds an empty or null phone with the prefix "+ 7" when editing starts. A non-empty value is
    /// left as typed.
    /// </summary>
    private void OnPhoneEditExecute()
    {
        if(string.IsNullOrEmpty(Phone))
            Phone = "+ 7";
    }

    public string Address
    {
        get => _address;
        set
        {
            if (!SetProperty(ref _address, value))
                return;
            ConfirmOrderCommand.RaiseCanExecuteChanged();
        }
    }

    public string Name
    {
        get => _name;
        set
        {
            if (!SetProperty(ref _name, value))
                return;
            ConfirmOrderCommand.RaiseCanExecuteChanged();
        }
    }

    public string Email
    {
        get => _email;
        set
        {
            if (!SetProperty(ref _email, value))
            {
                return;
            }

            // Validation runs only on a real change. If the stored email is already null and null
            // is assigned, EmailValid keeps its initial true.
            ValidateEmail();
        }
    }

    public string Phone
    {
        get => _phone;
        set
        {
            SetProperty(ref _phone, value);
            // The phone is valid when the text is longer than 18 characters or when
            // AllNumbersFromString yields at least 11 characters. A null phone makes both lifted
            // comparisons false, so it counts as invalid. Unlike the other setters, this check
            // runs even when the value did not change.
            if (_phone?.Length > 18 || _phone?.AllNumbersFromString()?.Length >= 11)
            {
                _phoneValid = true;
            }
            else
            {
                _phoneValid = false;
            }

            ConfirmOrderCommand.RaiseCanExecuteChanged();
        }
    }

    public bool EmailValid
    {
        get => _emailValid;
        set
        {
            if(SetProperty(ref _emailValid, value))
                ConfirmOrderCommand.RaiseCanExecuteChanged();
        }
    }

    public string Comment
    {
        get => _comment;
        set => SetProperty(ref _comment, value);
    }

    public decimal Price
    {
        get => _price;
        set => SetProperty(ref _price, value);
    }

    public int PriceDelivery
    {
        get => _priceDelivery;
        set => SetProperty(ref _priceDelivery, value);
    }

    public decimal BonusUsed
    {
        get => _bonusUsed;
        set => SetProperty(ref _bonusUsed, value);
    }

    public decimal PriceTotal
    {
        get => _priceTotal;
        set => SetProperty(ref _priceTotal, value);
    }

    private string _address;
    private string _name;
    private string _email;
    private string _phone;
    private string _comment;
    /// <summary>
    /// Both start true so the form is not blocked before the first check. Phone's setter overwrites
    /// _phoneValid during construction.
    /// </summary>
    private bool _phoneValid = true;
    private bool _emailValid = true;
    private decimal _price;
    private int _priceDelivery;
    private decimal _bonusUsed;
    private decimal _priceTotal;

    public BasketOrderViewModel(IBasketVmService basketVmService, IAnalyticsService analyticsService)
    {
        Title = BasketResources.MakingOrder;

        BasketVmService = basketVmService;
        AnalyticsService = analyticsService;

        Name = AppSettings.UsersName;
        Email = AppSettings.UsersEmail;
        Phone = AppSettings.UsersPhone;
    }

    public override void Prepare(BasketOrderBundle parameter)
    {
        _parametr = parameter;
        Price = parameter.Price;
        BonusUsed = parameter.BonusUsed;
        // The delivery price is folded into the total here. For example, TotalPrice 1000 and
        // DeliveryPrice 300 give PriceTotal 1300, and that sum is what goes forward as TotalPrice
        // on confirm.
        PriceTotal = parameter.TotalPrice + parameter.DeliveryPrice;
        PriceDelivery = parameter.DeliveryPrice;
        _pickupDeliveryService = parameter.PickupDeliveryService;
        Address = parameter.Address;
        _addressEntity = parameter.AddressEntity;
        _isSelfPickup = parameter.IsPickup;
        _items = parameter.Items;
    }

    /// <summary>
    /// An empty or null email counts as valid, so it never blocks confirmation. Only a non-empty
    /// value is checked with EmailValidator.
    /// </summary>
    public void ValidateEmail()
    {
        if (!string.IsNullOrEmpty(Email))
        {
            if (new EmailValidator().IsValidEmail(Email))
            {
                EmailValid = true;
            }
            else
            {
                EmailValid = false;
            }
        }
        else
        {
            EmailValid = true;
        }
    }

    private async Task OnConfirmOrderExecute()
    {
        // Name, phone, email and comment come from what the user edited. Prices, items, address
        // and pickup data are passed through unchanged from Prepare.
        await NavigationService.Navigate<PaymentTypeViewModel, BasketOrderBundle>(new BasketOrderBundle
        {
            Price = Price,
            BonusUsed = BonusUsed,
            TotalPrice = PriceTotal,
            Items = _items,
            Address = Address,
            DeliveryPrice = PriceDelivery,
            IsPickup = _isSelfPickup,
            Name = Name,
            Phone = Phone,
            Email = Email,
            Comment = Comment,
            AddressEntity = _addressEntity,
            PickupDeliveryService = _pickupDeliveryService,
            ApplyCoupons = _parametr.ApplyCoupons
        });
    }

    /// <summary>
    /// Comment is not required. A name or address made only of spaces disables confirmation.
    /// </summary>
    private bool OnConfirmOrderCanExecute()
    {
        return
            _phoneValid && 
            EmailValid && 
            !string.IsNullOrWhiteSpace(Name) && 
            !string.IsNullOrWhiteSpace(Address);
    }
}

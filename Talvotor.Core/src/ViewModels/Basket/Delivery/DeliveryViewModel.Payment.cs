using Talvotor.Core.Model.Bundle;

namespace Talvotor.Core.ViewModels.Basket.Delivery
{
    public partial class DeliveryViewModel
    {
        /// <summary>
        /// Passes the basket sums on with the address chosen in the current tab: slot 0 for pickup,
        /// slot 1 for courier. Pickup is free and carries the point's delivery service.
        /// </summary>
        private Task NavigateToPayment()
        {
            var isPickup = IsPickupTabSelected;
            var addressEntity = _selectedItems[isPickup ? 0 : 1].AddressEntity;

            return NavigationService.Navigate<BasketOrderViewModel, BasketOrderBundle>(new BasketOrderBundle
            {
                Price = _basketOrderBundle.Price,
                BonusUsed = _basketOrderBundle.BonusUsed,
                TotalPrice = _basketOrderBundle.TotalPrice,
                Items = _basketOrderBundle.Items,
                ApplyCoupons = _basketOrderBundle.ApplyCoupons,
                IsPickup = isPickup,
                AddressEntity = addressEntity,
                Address = addressEntity.ToString(),
                DeliveryPrice = isPickup ? 0 : _deliveryPriceValue,
                PickupDeliveryService = (addressEntity as PickupPointItem)?.DeliveryService
            });
        }
    }
}

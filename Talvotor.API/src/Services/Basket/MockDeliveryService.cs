/*
 * Stands in for DeliveryService behind IDeliveryService. The shipping price is a fixed answer
 * given after a two-second delay, while pickup points are forwarded to a real DeliveryService
 * built in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Talvotor.API.Services.Basket
{
    using Talvotor.API.Models.Basket;

    internal class MockDeliveryService : IDeliveryService
    {
        IDeliveryService realService;

        public MockDeliveryService()
        {
            realService = new DeliveryService();
        }

        public Task<DeliveryPriceModel?> GetDeliveryPrice(string street, string house, int regionId, CancellationTokenSource cancellationTokenSource)
        {
            // The cancellation source is not passed to the delay, so it runs to completion and
            // yields price 1222 with result true.
            return Task.Delay(TimeSpan.FromSeconds(2)).ContinueWith(t =>
            {
                return new DeliveryPriceModel
                {
                    price = 1222,
                    result = true
                };
            });
        }

        public Task<IEnumerable<ShopItem>> GetPickpoints(int regionId, CancellationTokenSource cancellationTokenSource)
        {
            return (realService.GetPickpoints(regionId, cancellationTokenSource));
        }
    }
}

/*
 * Gathers an order's data: customer names and contacts, two customer ids, basket items, bonuses
 * used, a comment, payment type, delivery details and mobile platform.
 */
using Talvotor.API.Models.Basket;
using System.Collections.Generic;

namespace Talvotor.API.Models.CRM
{
    public class Order
    {
        public string OrderId { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        /// <summary>
        /// Defaults to the site string www-talvotor-kz unless it is set.
        /// </summary>
        public string Site { get; set; } = "www-talvotor-kz";
        public int CRMCustomerId { get; set; }
        public int CustomerId { get; set; }
        public IEnumerable<BasketItem> Items { get; set; }
        public int BonusUsed { get; set; }
        public string Comment { get; set; }
        public PaymentType PaymentType { get; set; }
        public OrderDelivery Delivery { get; set; }
        public string MobilePlatform { get; set; }
    }
}

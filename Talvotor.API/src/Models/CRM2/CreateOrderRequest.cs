/*
 * Shapes the order payload as JSON, with Newtonsoft writing each property under the fixed key in
 * its JsonProperty attribute. CreateOrderRequest is the root and nests one Customer, one Promo, a
 * list of Payment entries, one Delivery and a list of Product entries, and each Product may carry
 * code and value Property pairs. Identifiers are strings throughout except Product.Id, which is an
 * int.
 */
using System.Collections.Generic;
using Talvotor.API.Models.Basket;
using Talvotor.API.Models.Customer;
using Newtonsoft.Json;

namespace Talvotor.API.Models.CRM2
{
    public class CreateOrderRequest
    {
        [JsonProperty("id")] public string Id { get; set; }
        [JsonProperty("channel")] public string Channel { get; set; }
        [JsonProperty("comment")] public string Comment { get; set; }
        /// <summary>
        /// Resolves to the CRM2.Customer declared below, because a type in the enclosing namespace
        /// is found before the imported Models.Customer namespace is searched.
        /// </summary>
        [JsonProperty("customer")] public Customer Customer { get; set; }
        [JsonProperty("promo")] public Promo Promo { get; set; }
        /// <summary>
        /// A list, so one order can hold several payments, each with its own method, amount and
        /// status.
        /// </summary>
        [JsonProperty("payments")] public List<Payment> Payments { get; set; }
        [JsonProperty("delivery")] public Delivery Delivery { get; set; }
        [JsonProperty("products")] public List<Product> Products { get; set; }
    }

    public class Customer
    {
        [JsonProperty("id")] public string Id { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("phone")] public string Phone { get; set; }
        [JsonProperty("email")] public string Email { get; set; }
    }

    public class Promo
    {
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("description")] public string Description { get; set; }
    }

    public class Payment
    {
        [JsonProperty("method")] public string Method { get; set; }
        [JsonProperty("amount")] public decimal Amount { get; set; }
        [JsonProperty("status")] public string Status { get; set; }
    }

    public class Delivery
    {
        [JsonProperty("method")] public string Method { get; set; }
        [JsonProperty("store")] public string Store { get; set; }
        [JsonProperty("cost")] public decimal Cost { get; set; }
        [JsonProperty("city")] public string City { get; set; }
        [JsonProperty("address")] public string Address { get; set; }
        /// <summary>
        /// Latitude and Longitude are plain doubles, so an unset coordinate holds 0 rather than
        /// null.
        /// </summary>
        [JsonProperty("latitude")] public double Latitude { get; set; }
        [JsonProperty("longitude")] public double Longitude { get; set; }
    }

    public class Product
    {
        [JsonProperty("id")] public int Id { get; set; }
        [JsonProperty("sku")] public string Sku { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("price")] public decimal Price { get; set; }
        /// <summary>
        /// Nullable, unlike Price, so it can stay null when no earlier price is set.
        /// </summary>
        [JsonProperty("price_original")] public decimal? PriceOriginal { get; set; }
        /// <summary>
        /// A float, so fractional quantities such as 1.5 can be sent.
        /// </summary>
        [JsonProperty("quantity")] public float Quantity { get; set; }
        [JsonProperty("properties")] public List<Property> Properties { get; set; }
    }

    public class Property
    {
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("value")] public string Value { get; set; }
    }
}

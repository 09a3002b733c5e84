/*
 * String constants for payment status, payment method and delivery method; each class holds only
 * const fields and acts as a value list.
 */
namespace Talvotor.API.Models.CRM2
{
    public class PaymentStatus
    {
        public const string Paid = "paid";
        public const string Unpaid = "unpaid";
    }

    public class PaymentType
    {
        public const string Cash = "cash";
        public const string Online = "halyk_online";
    }

    public class DeliveryType
    {
        public const string Pickup = "pickup";
        public const string Standard = "standard";
    }
}

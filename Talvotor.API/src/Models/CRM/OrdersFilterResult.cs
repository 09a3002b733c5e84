/*
 * Derives facts about the first order from the filtered orders array.
 */
using System.Linq;

namespace Talvotor.API.Models.CRM
{
    public class OrdersFilterResult
    {
        public const int InvalidOrderId = -1;

        public bool Success { get; set; }
        public FilterOrder[] Orders { get; set; }

        public bool HasOrders => Orders?.Any() == true;
        /// <summary>
        /// A null or empty Orders array gives -1; IsValidOrder requires a positive id, so 0 fails
        /// as well.
        /// </summary>
        public int OrderId => Orders?.FirstOrDefault()?.Id ?? InvalidOrderId;
        public bool IsValidOrder => OrderId > 0;
    }
}

/*
 * Wraps the detail lines of a transaction in one list.
 */
using Talvotor.API.Models.Cabinet;
using System.Collections.Generic;

namespace Talvotor.API.Models.Response
{
    public class TransactionDetailsResponse
    {
        public List<TransactionDetailsItem> Details { get; set; }
    }
}

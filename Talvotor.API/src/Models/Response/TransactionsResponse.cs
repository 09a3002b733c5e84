/*
 * Wraps a list of transactions as one response object.
 */
using Talvotor.API.Models.Cabinet;
using System.Collections.Generic;

namespace Talvotor.API.Models.Response
{
    public class TransactionsResponse
    {
        public List<Transaction> Transactions { get; set; }
    }
}

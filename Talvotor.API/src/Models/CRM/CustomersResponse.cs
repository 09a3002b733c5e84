/*
 * Wraps a list of Customer objects under a Customers property.
 */
using System.Collections.Generic;

namespace Talvotor.API.Models.CRM
{
    public class CustomersResponse
    {
        public List<Customer> Customers { get; set; }
    }
}

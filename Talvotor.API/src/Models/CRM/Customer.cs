/*
 * Minimal customer record that carries just an integer Id.
 */
using Newtonsoft.Json;

namespace Talvotor.API.Models.CRM
{
    public class Customer
    {
        public int Id { get; set; }
    }
}

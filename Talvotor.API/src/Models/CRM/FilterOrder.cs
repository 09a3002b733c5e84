/*
 * Identifies an order by integer id, external id string and manager id.
 */
namespace Talvotor.API.Models.CRM
{
    public class FilterOrder
    {
        public int Id { get; set; }
        public string ExternalId { get; set; }
        public int ManagerId { get; set; }
    }
}

/*
 * Enumerates the two payment kinds in the CRM models, Cash and Epay.
 */
namespace Talvotor.API.Models.CRM
{
    public enum PaymentType
    {
        Cash,
        Epay
    }
}

/*
 * Pairs a validity flag with a message string for the invalid case.
 */
namespace Talvotor.API.Models.Basket
{
    public class BasketValidity
    {
        public bool IsValid { get; set; }
        public string NotValidMessage { get; set; }
    }
}

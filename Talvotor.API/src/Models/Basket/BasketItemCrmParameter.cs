namespace Talvotor.API.Models.Basket
{
    /// <summary>
    /// A property of a basket item passed on to the CRM, by code.
    /// </summary>
    public class BasketItemCrmParameter
    {
        public string Code { get; set; }
        public string Value { get; set; }

        public BasketItemCrmParameter(string code, string value)
        {
            Code = code;
            Value = value;
        }
    }
}

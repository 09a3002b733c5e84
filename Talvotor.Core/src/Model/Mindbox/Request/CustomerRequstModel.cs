/*
 * Mindbox request that identifies a customer by id; the parameterless constructor leaves Customer
 * null for the caller to fill in.
 */
namespace Talvotor.Core.Model.Mindbox.Request;

public class CustomerRequstModel
{
    public MindboxCustomerModel Customer { get; set; }

    public CustomerRequstModel()
    {
    }

    public CustomerRequstModel(string customerId)
    {
        Customer = new()
        {
            Ids = new()
            {
                CustomerId = customerId
            },
        };
    }
}

public class IdsModel
{
    public string CustomerId { get; set; }
}

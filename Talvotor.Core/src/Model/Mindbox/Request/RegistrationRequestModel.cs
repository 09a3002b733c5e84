/*
 * Builds the Mindbox registration payload: customer id, email, phone, the city as the area's
 * ExternalId, and exactly two subscriptions, SMS and Email, whose flags default to false.
 */
namespace Talvotor.Core.Model.Mindbox.Request;

public class RegistrationRequestModel
{
    public MindboxCustomerModel Customer { get; set; }

    public RegistrationRequestModel()
    {
    }

    public RegistrationRequestModel(string customerId, string email, string phone, string cityId, bool isAgreeSms = false, bool isAgreeEmail = false)
    {
        Customer = new()
        {
            Ids = new()
            {
                CustomerId = customerId
            },
            Area = new()
            {
                Ids = new { ExternalId = cityId }
            },
            Email = email,
            MobilePhone = phone,
            Subscriptions = new()
            {
                new()
                {
                    // Topic stays null and Brand keeps its default in both channel entries.
                    PointOfContact = "SMS",
                    IsSubscribed = isAgreeSms
                },
                new()
                {
                    PointOfContact = "Email",
                    IsSubscribed = isAgreeEmail
                }
            }
        };
    }
}

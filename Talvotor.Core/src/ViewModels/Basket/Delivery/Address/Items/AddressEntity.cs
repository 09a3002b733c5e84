/*
 * Holds the parts of a delivery address and joins them into one display line.
 */
using System.Text;
using Talvotor.API.Extensions;

namespace Talvotor.Core.ViewModels.Basket.Delivery.Address.Items;

public class AddressEntity
{
    public string Title { get; set; }
    public string City { get; set; }
    public string StreetAndBuilding { get; set; }
    public string Flat { get; set; }
    public string Enter { get; set; }
    public string Floor { get; set; }

    /// <summary>
    /// Starts with StreetAndBuilding and appends flat, entrance and floor labels only when set;
    /// Title and City are left out. Example: street "Main St 1", Flat "12", empty Enter and Floor
    /// "3" give "Main St 1, кв./офис 12, этаж 3".
    /// </summary>
    public override string ToString()
    {
        StringBuilder addressBuilder = new();
                
        addressBuilder.Append(StreetAndBuilding);
                
        if (!Flat.IsNullOrEmpty())
        {
            addressBuilder.Append($", кв./офис {Flat}");
        }
                
        if (!Enter.IsNullOrEmpty())
        {
            addressBuilder.Append($", подъезд {Enter}");
        }
                
        if (!Floor.IsNullOrEmpty())
        {
            addressBuilder.Append($", этаж {Floor}");
        }
        
        return addressBuilder.ToString();
    }
}

namespace Talvotor.Core.Models;

/// <summary>
/// An address split into city, street and house.
/// </summary>
public class SimpleAddress
{
    public string City { get; set; }
    public string Street { get; set; }
    public string House { get; set; }
}

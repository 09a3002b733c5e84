/*
 * A geographic point given as latitude and longitude doubles.
 */
namespace Talvotor.Core.Model;

public class PointModel
{
    public double Latitude { get; set; }
    public double Longitude { get; set; }
}

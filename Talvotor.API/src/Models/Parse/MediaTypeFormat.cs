/*
 * Body formats that ParseHelper.Parse can choose from. Json is the zero default and also the
 * fallback.
 */
namespace Talvotor.API.Models.Parse
{
    public enum MediaTypeFormat
    {
        Json,
        Xml
    }
}

/*
 * Holds two URLs for one image, a small one and a large one.
 */
namespace Talvotor.API.Models.Catalogue
{
    public class Image
    {
        public string SmallUrl { get; set; }
        public string LargeUrl { get; set; }
    }
}

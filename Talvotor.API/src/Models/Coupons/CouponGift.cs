/*
 * Holds a gift's integer id, its short and full descriptions, and an image path.
 */
namespace Talvotor.API.Models.Coupons
{
    public class CouponGift
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public string FullDescription { get; set; }
        public string ImagePath { get; set; }
    }
}

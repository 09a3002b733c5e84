namespace Talvotor.API.Models.WheelOfFortune.Award
{
    /// <summary>
    /// There are no attributes, so Newtonsoft matches "key" and "message" to these properties
    /// without regard to case.
    /// </summary>
    public class WheelOfFortuneCoupon
    {
        // "coupons":[{"key":"LP","message":"В корзине появилась случайный купон на бесплатную доставку"},{"key":"LP","message":"В корзине появилась случайный купон -20% на определенные товары"},{"key":"LP","message":"В корзине появилась случайный купон -10% на определенные товары"}],
        // "bonus":"100 бонусов"
        public string Key { get; set; }
        public string Message { get; set; }
    }
}

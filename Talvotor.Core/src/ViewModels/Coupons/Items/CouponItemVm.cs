/*
 * Turns three API coupon shapes into one flat item that the coupon pages list and pass on to
 * detail screens. Each constructor copies fields and normalises two of them through shared static
 * helpers. The coupon type text becomes a CouponType and throws on unknown text. The shop brands
 * text becomes a store type only when it names exactly one recognised brand. Only the detailed
 * shape sets IsArchived, and gift coupons get a fixed type with no store type or date.
 */
using System;
using System.Linq;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Talvotor.API.Models.Coupons;
using Talvotor.Core.Model;
using Talvotor.Core.ViewModels.Common;
using Talvotor.Core.ViewModels.Common.Items;
using Talvotor.Core.ViewModels.Coupons.Details;

namespace Talvotor.Core.ViewModels.Coupons.Items
{
    public class CouponItemVm : MvxViewModel
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string ImageUrl { get; set; }
        public DateTime? Date { get; set; }
        public StoreType? StoreType { get; set; }
        public string[] StoreIds { get; set; }
        public CouponType Type { get; set; }
        public bool IsArchived { get; set; }
        public bool IsUsed { get; set; }
        public bool IsLotteryCoupon { get; set; }

        public CouponItemVm()
        {
        }

        /// <summary>
        /// IsArchived is not assigned here and stays false.
        /// </summary>
        public CouponItemVm(Coupon coupon)
        {
            Id = coupon.Key;
            Title = coupon.Description;
            Description = coupon.FullDescription;
            Type = CouponTypeFromString(coupon.CouponType);
            StoreType = GetStoreTypeFromShopBrands(coupon.ShopBrands);
            Date = coupon.Ends;
            ImageUrl = coupon.ImagePath;
            IsUsed = coupon.IsUsed;
            IsLotteryCoupon = coupon.IsLottery;
        }

        public CouponItemVm(CouponDetailed coupon)
        {
            Id = coupon.Key;
            Title = coupon.Description;
            Description = coupon.FullDescription;
            Type = CouponTypeFromString(coupon.CouponType);
            StoreType = GetStoreTypeFromShopBrands(coupon.ShopBrands);
            Date = coupon.Ends;
            ImageUrl = coupon.ImagePath;
            IsUsed = coupon.IsUsed;
            IsLotteryCoupon = coupon.IsLottery;
            // Archived is the inverse of the active flag: IsActive false gives IsArchived true.
            IsArchived = !coupon.IsActive;
        }

        public CouponItemVm(CouponGift coupon)
        {
            // The identifier is converted with ToString so every shape exposes a string Id.
            Id = coupon.Id.ToString();
            Title = coupon.Description;
            Description = coupon.FullDescription;
            // The type is fixed rather than parsed. StoreType, Date and IsUsed keep their defaults
            // of null, null and false.
            Type = CouponType.Gift;
            ImageUrl = coupon.ImagePath;
            IsLotteryCoupon = false;
        }

        private static StoreType? GetStoreTypeFromShopBrands(string shopBrands)
        {
            // Null, empty or whitespace-only text yields no store type.
            if (string.IsNullOrWhiteSpace(shopBrands))
                return null;

            // Example: "GALVALIX" maps to Galvalix, but "Меломан, GALVALIX" gives two brands and so
            // null; only a single known brand yields a store.
            var brands = shopBrands.Split(new string[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
            if (brands.Length != 1)
                return null;

            // A single brand outside the two listed ones gives null. Because the split separator
            // is exactly comma plus space, "A,B" stays one entry, matches nothing and also gives
            // null.
            return brands.First() switch
            {
                "Меломан" => Model.StoreType.Talvotor,
                "GALVALIX" => Model.StoreType.Galvalix,
                _ => null,
            };
        }

        /// <summary>
        /// Three different texts map to Promo, and one text each maps to Contest and Gift. Any
        /// other text, null included, reaches the discard arm and throws, so the constructor that
        /// called this fails too.
        /// </summary>
        private static CouponType CouponTypeFromString(string type)
        {
            return type switch
            {
                "публичный" or "персональный с уникальным ключом" or "Промо" => CouponType.Promo,
                "Конкурс" => CouponType.Contest,
                "Подарок" => CouponType.Gift,
                _ => throw new Exception("Unknown type")
            };
        }
    }
}

/*
 * Holds the display data for one offer in the offers list. The properties are plain
 * auto-properties that raise no change notifications, so a bound view only sees the values set
 * before it reads them.
 */
using System;
using MvvmCross.ViewModels;
using Talvotor.Core.Model;

namespace Talvotor.Core.ViewModels.Offers.Items
{
    public class OfferItemVm : MvxViewModel
    {
        public string Id { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string Conditions { get; set; }

        public string ImageUrl { get; set; }

        public DateTime? Date { get; set; }

        public string DaysBeforeEnd { get; set; }

        public StoreType? StoreType { get; set; }

        public string[] StoreIds { get; set; }

        public bool HasProducts { get; set; }

        public string ProductSetId { get; set; }

        public string ProductSetName { get; set; }
    }
}

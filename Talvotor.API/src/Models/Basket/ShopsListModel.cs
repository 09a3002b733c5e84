/*
 * Maps a JSON list of shops: ShopsListModel holds the items and a total count, and each ShopItem
 * mirrors snake_case fields, with its delivery services read from delivery_services.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talvotor.API.Models.Basket
{
    public class ShopsListModel
    {
        /// <summary>
        /// Reads the JSON key items, while total_count binds by its own name.
        /// </summary>
        [JsonProperty("items")]
        public IEnumerable<ShopItem> Items { get; set; }

        public int total_count { get; set; }
    }

    public class ShopItem
    {
        public int shop_id { get; set; }
        public string name { get; set; }
        public int region_id { get; set; }
        public string telephone { get; set; }
        public string address { get; set; }
        public string schedule { get; set; }
        public string image_url { get; set; }
        public int sort_order { get; set; }
        public int only_pickup_point { get; set; }
        public string position { get; set; }
        public int minimal_sum { get; set; }
        /// <summary>
        /// Typed as object here and in the next three fields, so Newtonsoft.Json keeps whatever
        /// JSON value arrives, as a JObject, a JArray or a primitive, without a fixed shape.
        /// </summary>
        public object minimal_block { get; set; }
        public object type_pvz { get; set; }
        public object stock_label { get; set; }
        public object delivery_label_all { get; set; }
        public string storage_period { get; set; }
        public string allow_using_as_pickup_point { get; set; }
        public int is_tastamat { get; set; }

        [JsonProperty("delivery_services")]
        public List<DeliveryServiceModel> DeliveryService { get; set; }
    }
}

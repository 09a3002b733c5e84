/*
 * Push notification record; Uuid, CustomerId and CreatedAt are nullable so they can be absent, and
 * CreatedAt is read from created_at.
 */
using Newtonsoft.Json;
using System;

namespace Talvotor.API.Models.Notification
{
    public class PushNotificationModel
    {
        public int Id { get; set; }
        public Guid? Uuid { get; set; }
        public int? CustomerId { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public string Type { get; set; }
        public string Link { get; set; }
        [JsonProperty("created_at")]
        public DateTime? CreatedAt { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Talvotor.API.Models.Notification;
using Talvotor.API.Services.Base;
using MvvmCross.Logging;

namespace Talvotor.API.Services.Notification
{
    /// <summary>
    /// Push notifications sent to a customer, kept on the products host and signed with OAuth like
    /// the favourites.
    /// </summary>
    public class PushNotificationService : BaseService, IPushNotificationService
    {
        public override Uri Host => new(ApiSettings.ProductsHost);

        protected string NOTIFICATIONS = "/notifications";

        public PushNotificationService()
            : base(new OAuthConnectionService(), MvxLogHost.Default)
        { }

        public async Task<PushNotificationModel> GetPushNotification(int id) =>
            await Get<PushNotificationModel>($"{NOTIFICATIONS}/{id}");

        /// <summary>
        /// Asks for the notifications created since the same day a month ago (UTC).
        /// </summary>
        public async Task<List<PushNotificationModel>> GetPushNotificationsOfLastMonth(string customerId) =>
            await Get<List<PushNotificationModel>>(NOTIFICATIONS, new Dictionary<string, string>
            {
                {"customer_id", customerId},
                {"from", DateTime.UtcNow.AddMonths(-1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)}
            });
    }
}

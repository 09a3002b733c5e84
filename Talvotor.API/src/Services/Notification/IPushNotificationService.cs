/*
 * Contract for reading push notifications, either one by numeric id or a customer's notifications
 * from the last month.
 */
using Talvotor.API.Models.Notification;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talvotor.API.Services.Notification
{
    public interface IPushNotificationService
    {
        Task<PushNotificationModel> GetPushNotification(int id);
        Task<List<PushNotificationModel>> GetPushNotificationsOfLastMonth(string customerId);
    }
}

/*
 * Kinds of help entries: documents, contact channels and two websites.
 */
namespace Talvotor.Core.ViewModels.Help.Items;

public enum HelpItemType
{
    Terms,
    Faq,
    DeliveryAndPayment,
    Phone,
    Mail,
    Skype,
    Whatsapp,
    Telegram,
    Website1,
    Website2
}

/*
 * Whether a delivery entity is being added or edited.
 */
namespace Talvotor.Core.ViewModels.Basket.Enumerations;

public enum DeliveryEntityMode
{
    Adding,
    Editing
}

/*
 * Bundle handing a phone number and its timers manager to registration. Private setters fix both
 * at construction, and the base receives an empty dictionary.
 */
using Talvotor.Core.ViewModels.Cabinet.Enter;

namespace Talvotor.Core.Model.Bundle;

public class PhoneRegisterBundle : BaseBundle
{
    public PhoneRegisterBundle(PhoneTimersManager manager, string phoneNumber)
        : base(new Dictionary<string, string>())
    {
        Manager = manager;
        PhoneNumber = phoneNumber;
    }

    public string PhoneNumber { get; private set; }
    public PhoneTimersManager Manager { get; private set; }
}

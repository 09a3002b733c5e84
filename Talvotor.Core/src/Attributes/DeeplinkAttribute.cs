namespace Talvotor.Core.Attributes;

/// <summary>
/// Names the deeplink key (the scheme before "://") that opens the view model.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class DeeplinkAttribute : Attribute
{
    public DeeplinkAttribute(string key)
    {
        Key = key;
    }

    public string Key { get; }
}

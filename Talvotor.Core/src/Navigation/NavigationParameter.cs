/*
 * Dictionary of named object values, passed as a navigation parameter.
 */
namespace Talvotor.Core.Navigation;

public class NavigationParameter : Dictionary<string, object>
{
    public NavigationParameter()
    {
    }
}

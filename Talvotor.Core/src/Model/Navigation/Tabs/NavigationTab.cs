namespace Talvotor.Core.Model.Navigation.Tabs;

/// <summary>
/// A tab of the main screen.
/// </summary>
public enum NavigationTab
{
}

namespace Talvotor.Android.Presenter;

/// <summary>
/// How a fragment asks to be shown beyond its presentation attribute.
/// </summary>
public enum PresentationHint
{
    None
}

// Stand-in for MvvmCross (not served here): platform-neutral visibility that the visibility converters return.
namespace MvvmCross.UI
{
    public enum MvxVisibility
    {
        Visible,
        Collapsed
    }
}

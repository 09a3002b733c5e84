// Stand-in for MvvmCross (not served here): string key/value data passed with navigation or kept as saved state.
namespace MvvmCross.ViewModels
{
    public interface IMvxBundle
    {
        IDictionary<string, string> Data { get; }
    }

    public class MvxBundle : IMvxBundle
    {
        public MvxBundle() : this(null)
        {
        }

        /// <summary>
        /// Keeps the given dictionary as its data; null gives an empty one.
        /// </summary>
        public MvxBundle(IDictionary<string, string>? data)
        {
            Data = data ?? new Dictionary<string, string>();
        }

        public IDictionary<string, string> Data { get; }
    }
}

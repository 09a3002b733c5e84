// Stand-in for MvvmCross (not served here): the error raised when navigation cannot build or prepare a view model.
namespace MvvmCross.Exceptions
{
    public class MvxException : Exception
    {
        public MvxException(string message) : base(message)
        {
        }
    }
}

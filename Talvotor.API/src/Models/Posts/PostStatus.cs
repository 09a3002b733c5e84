/*
 * Publication states a post can be in, with Disabled as the zero default.
 */
namespace Talvotor.API.Models.Posts
{
    public enum PostStatus
    {
        Disabled,
        Hidden,
        Published,
        Scheduled
    }
}

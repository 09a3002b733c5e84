namespace Talvotor.API.Models.Request
{
    public enum RequestCancelReason
    {
        /// <summary>
        /// None is 0, so a default value means no cancellation reason.
        /// </summary>
        None,
        ConnectionFailed,
        Timeout,
        Manual,
        /// <summary>
        /// The caller cancelled the request through its token, because a newer one replaces it.
        /// </summary>
        Replaced
    }
}

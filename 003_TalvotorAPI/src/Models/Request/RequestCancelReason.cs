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
        Manual
    }
}

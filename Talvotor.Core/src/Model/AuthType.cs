namespace Talvotor.Core.Model;

/// <summary>
/// Outcome of sending a login code: the number has an account, has none, or the request failed.
/// </summary>
public enum AuthType
{
    Found,
    NotFound,
    Error
}

namespace Talvotor.Core.Model;

/// <summary>
/// Store brands; the values are the store ids of the API.
/// </summary>
public enum StoreType
{
    Talvotor = 1,
    Arsenal = 2,
    Galvalix = 3
}

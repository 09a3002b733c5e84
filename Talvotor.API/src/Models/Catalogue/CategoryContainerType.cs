namespace Talvotor.API.Models.Catalogue
{
    /// <summary>
    /// Categories is 0, so an unset value reads as Categories.
    /// </summary>
    public enum CategoryContainerType
    {
        Categories,
        Products,
        /// <summary>
        /// A container of categories, shown as a folder.
        /// </summary>
        Category = Categories,
    }
}

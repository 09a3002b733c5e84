namespace Talvotor.API.Models.Catalogue
{
    /// <summary>
    /// A catalogue category; ContainerType tells whether it holds categories or products.
    /// </summary>
    public class Category
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string IconUrl { get; set; }
        public string BackgroundImageUrl { get; set; }
        public CategoryContainerType ContainerType { get; set; }
    }
}

/*
 * Flat view models for catalogue entries. CatalogueItemVM is built from a Category, and
 * CatalogueSearchItemVM is built from a SearchResult, filling the same base fields.
 */
using Talvotor.API.Models.Catalogue;
using Talvotor.API.Model.Analytics;

namespace Talvotor.Core.ViewModels.Catalogue.Items
{
    public class CatalogueItemVM
    {
        public string RootCatalogueName { get; set; }

        /// <summary>
        /// Prefixes the root name with a slash when one is set. For example, root "Tools" and name
        /// "Drills" give "Tools/Drills". Without a root the result is just Name.
        /// </summary>
        public string FullCatalogueName
        {
            get
            {
                if (RootCatalogueName is null)
                    return Name;
                return $"{RootCatalogueName}/{Name}";
            }
        }
        public string CategoryId { get; set; }
        public string Name { get; set; }
        public string IconUrl { get; protected set; }
        public string BackgroundImageUrl { get; protected set; }
        public bool IsFolder { get; set; }

        internal CatalogueItemVM()
        {

        }

        internal CatalogueItemVM(Category category)
        {
            CategoryId = category.Id;
            Name = category.Name;
            IconUrl = category.IconUrl;
            BackgroundImageUrl = category.BackgroundImageUrl;
            // True only when the category's container type is Category.
            IsFolder = category.ContainerType == CategoryContainerType.Category;
        }
    }

    public class CatalogueSearchItemVM : CatalogueItemVM
    {
        public string Hint { get; private set; }
        public bool IsCategory { get; private set; }

        public ProductItemContext ItemContext { get; set; }
        public List<string> Categories { get; set; }

        internal CatalogueSearchItemVM(SearchResult searchResult)
        {
            // Name and Hint share the search hint text, and CategoryId holds the search result's
            // Result value rather than a category's Id.
            Name = Hint = searchResult.Hint;
            IsFolder = searchResult.ContainerType == CategoryContainerType.Category;
            CategoryId = searchResult.Result;
            IsCategory = searchResult.IsCategory;
            Categories = searchResult.Categories;
        }
    }
}

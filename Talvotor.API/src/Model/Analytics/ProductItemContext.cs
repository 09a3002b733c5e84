namespace Talvotor.API.Model.Analytics
{
    public class ProductItemContext
    {
        /// <summary>
        /// In which context user selected the product,
        /// for example user clicked add to cart in searhc results
        /// </summary>
        public ProductItemContextType ContextType { get; set; }
        /// <summary>
        /// Additional message like a certain promotion item and id etc
        /// </summary>
        public string ContextMessage { get; set; }

        public ProductItemContext(ProductItemContextType contextType, string message)
        {
            ContextType = contextType;
            ContextMessage = message;
        }

        /// <summary>
        /// Replaces both fields, the same way the constructor sets them. A null message is stored
        /// as given.
        /// </summary>
        public void SetItemContext(ProductItemContextType contextType, string message)
        {
            ContextType = contextType;
            ContextMessage = message;
        }
    }
}

namespace Talvotor.API.Models.Catalogue
{
    /// <summary>
    /// Base of ProductParameter: its id and its text content.
    /// </summary>
    public class AppliedProductParameter
    {
        public string Id { get; set; }
        public string Content { get; set; }
    }
}

/*
 * Plain holder pairing a property value with an alias and an image URL.
 */
namespace jalrero.BatchEdit.Service
{
    internal class PropertyAliasViewEntity
    {
        public string Value { get; set; }
        public string Alias { get; set; }
        public string ImageUrl { get; set; }
    }
}

/*
 * Plain holder of three strings: a value, its alias and an image URL.
 */
namespace jalrero.WirelessDesc.Service
{
    class PropertyAliasViewEntity
    {
        public string Value { get; set; }
        public string Alias { get; set; }
        public string ImageUrl { get; set; }
    }
}

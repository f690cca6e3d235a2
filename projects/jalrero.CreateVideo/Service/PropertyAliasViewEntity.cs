/*
 * Holds one property value as three plain strings: the value itself, its alias text and an image
 * URL.
 */
namespace jalrero.CreateVideo.Service
{
    class PropertyAliasViewEntity
    {
        public string Value
        {
            get;
            set;
        }
        public string Alias
        {
            get;
            set;
        }
        public string ImageUrl
        {
            get;
            set;
        }
    }
}

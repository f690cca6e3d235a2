/*
 * A plain name/value pair of strings with no logic or validation.
 */
namespace jalrero.CreateVideo.Service
{
    class SellProInfo
    {
        public string Value
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
    }
}

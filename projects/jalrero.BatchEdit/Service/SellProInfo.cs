/*
 * Plain value and name pair with no behavior of its own.
 */
namespace jalrero.BatchEdit.Service
{
    internal class SellProInfo
    {
        public string Value { get; set; }
        public string Name { get; set; }
    }
}

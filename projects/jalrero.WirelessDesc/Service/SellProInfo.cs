/*
 * Plain holder of a value and name string pair, with no behavior.
 */
namespace jalrero.WirelessDesc.Service
{
    class SellProInfo
    {
        public string Value { get; set; }
        public string Name { get; set; }
    }
}

/*
 * Defines a plain data holder pairing an Id string with a Name string, without logic.
 */
namespace jalrero.XPOrderPrint.View
{
    public class Info
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}

// OrderRremark: the flag colours of an order's seller note, as the seller-note service hands them to the Paipai note call by name (RED ... PINK);
// the values are the tool's Orderremarkflag (1 red, 2 yellow, 3 green, 4 blue, 5 pink/purple; 0 none). No part holds it.
namespace jalrero.XPOrderPrint.DbEntity
{
    public enum OrderRremark
    {
        RED = 1,
        YELLOW = 2,
        GREEN = 3,
        BLUE = 4,
        PINK = 5
    }
}

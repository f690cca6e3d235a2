// ReverserInfo: the sort setting that Reverser<T> (part 154) compares by, written from it and OrderListDao (no part of this tool holds it;
// the Taobao tool's copy, part 212, has ASC/DESC). OrderListDao sorts by receiver name with Decending: any direction but ASC sorts downwards.
namespace jalrero.DYDDOrderPrint.Common
{
    public struct ReverserInfo
    {
        public enum Direction
        {
            ASC,
            Decending
        }

        public string name;
        public Direction direction;
    }
}

// ReverserInfo: no part of this tool holds it; written after the Amazon tool's ReverserInfo (projects/jalrero.AmazonOrderPrint), the tool its files follow.
// ReverserInfo: the sort setting (field, direction, target) that this tool's Reverser reads; no part holds this tool's copy (the Taobao tool's is the same).
namespace jalrero.TalvoVia.Common
{
    /// <summary>
    /// 排序设置：字段名、方向、作用对象
    /// </summary>
    public struct ReverserInfo
    {
        public enum Direction
        {
            ASC,
            DESC
        }
        public enum Target
        {
            CUSTOMER,
            FORM,
            FIELD,
            SERVER
        }

        public string name;
        public Direction direction;
        public Target target;
    }
}

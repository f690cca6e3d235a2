/*
 * Holds a print time and a print index, both kept as strings.
 */
namespace jalrero.JdOrderPrint.DbEntity.ViewEntity
{
    //缺货的条件和内容相关
    public class OrderMissedViewEntity
    {
        public string printTime { get; set; }
        public string printIndex { get; set; }
    }
}

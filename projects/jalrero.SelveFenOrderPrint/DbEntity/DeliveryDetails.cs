namespace jalrero.SelveFenOrderPrint.DbEntity
{
    /// <summary>
    /// One tracking entry of a shipment, held as plain strings with no parsing.
    /// </summary>
    public class DeliveryDetails
    {
        ///物流信息
        //流水的产生时间 
        public string time;
        //具体的物流信息
        public string context;
        //与time对应，表示由线上的time通过程序格式化后的时间字符串，格式： 年- 月- 日时： 分： 秒
        public string ftime;
    }
}

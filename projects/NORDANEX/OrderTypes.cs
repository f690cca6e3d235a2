namespace NORDANEX.Domain.Order
{
    /// <summary>
    /// 订单列表（info 形式）中的一个订单（调用方未读取其字段）。
    /// </summary>
    public class OrderListInfo : MObject
    {
    }
}

namespace NORDANEX.Response.Order
{
    /// <summary>
    /// 订单的卡券信息（调用方未读取其字段）。
    /// </summary>
    public class CardInfo : MObject
    {
    }
}

namespace TaltaRen.Domain.Order
{
    /// <summary>
    /// 订单详情（调用方未读取其字段）。
    /// </summary>
    public class OrderDetailInfo : MObject
    {
    }
}

namespace TaltaRen.Response.Order
{
    /// <summary>
    /// 商品（SPU）信息查询的响应（调用方只读取基类的状态与原文）。
    /// </summary>
    public class OrderSpuGetResponse : MResponse
    {
    }
}

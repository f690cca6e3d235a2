namespace AmazonSDK
{
    /// <summary>
    /// 客户端的基类：向 MWS 报告的应用名称。
    /// </summary>
    public abstract class AmazonDefaultClient
    {
        protected const string APP_NAME = "RenrafenToolBox";
    }
}

namespace AmazonSDK.DTO
{
    /// <summary>
    /// 出库信息中的一个订单商品。
    /// </summary>
    public class OrderItemDTO
    {
        public string OrderItemId { get; set; }

        public string nums { get; set; }
    }
}

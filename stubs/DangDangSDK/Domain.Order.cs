// Stand-in for the Dangdang open-platform client SDK (DangDangSDK): the order data types that the Dangdang order tool reads and sends; written from its callers.
using System.Collections.Generic;

namespace DangDangSDK.Domain.Order
{
    /// <summary>订单（列表中的订单；发货时的订单与快递）</summary>
    public class OrderInfo
    {
        public string OrderId { get; set; }

        public string OrderState { get; set; }

        public string LastModifyTime { get; set; }

        public string LogisticsName { get; set; }

        public string LogisticsTel { get; set; }

        public string logisticsNameAb { get; set; }

        public string LogisticsOrderID { get; set; }

        public List<ItemInfo> SendGoodsList { get; set; }
    }

    /// <summary>商品（订单中的商品；发货的商品与数量）</summary>
    public class ItemInfo
    {
        public long ItemId { get; set; }

        public string ProductItemId { get; set; }

        public string ItemName { get; set; }

        public string SpecialAttribute { get; set; }

        public string OuterItemId { get; set; }

        public decimal UnitPrice { get; set; }

        public int OrderCount { get; set; }

        public string SendGoodsCount { get; set; }
    }

    /// <summary>发货信息（请求：订单与商品；订单详情：收货人）</summary>
    public class SendGoodsInfo
    {
        public List<OrderInfo> OrdersList { get; set; }

        public List<ItemInfo> SendGoodsList { get; set; }

        public string ConsigneeName { get; set; }

        public string ConsigneeTel { get; set; }

        public string ConsigneeMobileTel { get; set; }

        public string ConsigneeAddr { get; set; }

        public string ConsigneeAddr_State { get; set; }

        public string ConsigneeAddr_Province { get; set; }

        public string ConsigneeAddr_City { get; set; }

        public string ConsigneeAddr_Area { get; set; }

        public string ConsigneePostcode { get; set; }
    }

    /// <summary>一个订单的发货结果（OrderOperCode 0 为成功）</summary>
    public class SendOrderInfo
    {
        public string OrderId { get; set; }

        public string OrderOperCode { get; set; }

        public string OrderOperation { get; set; }
    }

    public class SendResult
    {
        public List<SendOrderInfo> OrdersList { get; set; }
    }

    /// <summary>订单总数与页数</summary>
    public class TotalInfo
    {
        public string OrderCount { get; set; }

        public string PageTotal { get; set; }
    }

    /// <summary>错误码与说明</summary>
    public class ErrorInfo
    {
        public string ErrCode { get; set; }

        public string ErrMsg { get; set; }
    }

    /// <summary>解密结果</summary>
    public class DecryptData
    {
        public CryptUserInfo _cryptUserInfo { get; set; }
    }

    public class CryptUserInfo
    {
        public string consigneeName { get; set; }

        public string consigneeTel { get; set; }

        public string consigneeMobileTel { get; set; }

        public string consigneeAddr { get; set; }
    }
}

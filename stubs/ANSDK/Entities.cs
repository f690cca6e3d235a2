// Stand-in for the AN (Anneng) courier e-waybill client SDK: request and answer entities.
using System.Collections.Generic;

namespace ANSDK
{
    /// <summary>
    /// 取号请求：客户编码、订单号、收寄件人与货物
    /// </summary>
    public class GetRequestVO
    {
        public string orderNo { get; set; }

        public int paySideId { get; set; }

        public int payModeId { get; set; }

        public string packageDesc { get; set; }

        public string sendLinkMan { get; set; }

        public string sendPhoneSms { get; set; }

        public string sendAddress { get; set; }

        public string dispatchLinkMan { get; set; }

        public string dispatchPhoneSms { get; set; }

        public string dispatchAddress { get; set; }

        public string customerCode { get; set; }

        public List<OrderVO> orderItemList { get; set; }
    }

    public class OrderVO
    {
        public string orderId { get; set; }

        public string goodsOrder { get; set; }

        public string goodsType { get; set; }

        public string goodsName { get; set; }

        public string piece { get; set; }

        public string remark { get; set; }
    }

    /// <summary>
    /// 取号结果：成功时 resultInfo 为面单信息的 JSON 文本（ewbNo 等），失败时为原因
    /// </summary>
    public class GetResponseVO
    {
        public bool result { get; set; }

        public string resultInfo { get; set; }
    }

    public class CancelRequestVO
    {
        public string ewbNo { get; set; }
    }

    public class CancelResponseVO
    {
        public bool result { get; set; }

        public string resultInfo { get; set; }
    }
}

namespace ANSDK.Response
{
    // Imported by part 140's presenters, which take no type from it: one internal marker so the namespace exists.
    internal static class NamespaceMarker
    {
    }
}

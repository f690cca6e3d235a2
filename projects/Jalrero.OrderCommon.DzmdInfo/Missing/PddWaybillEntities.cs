// Types of the Pinduoduo e-waybill presenter (part 140's PddWaybillCodeGetPresenter*.cs) that no part holds, written from their callers
// there: the sender account of a check (PddWaybillDelivery), the parameters of one order's request (PddWaybillParasEntity) and the
// platforms whose numbers are kept with the sender and receiver (KuaiDiFirmBackKeyEnum).
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.DzmdInfo.Common
{
    /// <summary>
    /// 拼多多电子面单账号（发货地址）：网点的发货地址、可用单号数；共享时还有分享者的店铺（MailID）和授权
    /// </summary>
    public class PddWaybillDelivery
    {
        public string pdd_province { get; set; }

        public string pdd_city { get; set; }

        public string pdd_district { get; set; }

        public string pdd_streetaddress { get; set; }

        public string country { get; set; }

        /// <summary>
        /// 可用电子面单数
        /// </summary>
        public int count { get; set; }

        /// <summary>
        /// 分享者店铺（user_id）
        /// </summary>
        public string MailID { get; set; }

        public string Token { get; set; }

        public string ReflushToken { get; set; }
    }

    /// <summary>
    /// 拼多多取号参数：快递公司代码、收件人地区和电话、发件人和电话、订单来源、商品名称、模板地址、面单用户
    /// </summary>
    public class PddWaybillParasEntity
    {
        public string CpCode { get; set; }

        public string Province { get; set; }

        public string City { get; set; }

        public string Area { get; set; }

        public string ConsigneePhone { get; set; }

        public string SendPhone { get; set; }

        public Bill_delivery DeliveryAddress { get; set; }

        public string SourceFrom { get; set; }

        public string ItemName { get; set; }

        public string TemplateUrl { get; set; }

        public string UserId { get; set; }
    }

    /// <summary>
    /// The systems whose e-waybill numbers are kept with the sender and receiver (SaveLogisticsNos): the same three that the other
    /// number fetches of the presenter name by value (50, 63 and 26, in that order).
    /// </summary>
    public enum KuaiDiFirmBackKeyEnum
    {
        EMS = 50,
        EMS2 = 63,
        EYBH5 = 26
    }
}

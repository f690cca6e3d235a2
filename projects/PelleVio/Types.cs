using System.Xml.Serialization;

namespace PelleVio.Domain
{
    /// <summary>
    /// 发货用的物流公司类型（以整数值作为 express_type 发送）。
    /// 平台的编码表不在本程序中：数值按顺序排列，自定义物流、无需物流与 Other、Other_NoExpress 同值。
    /// </summary>
    public enum ExpressEnum
    {
        Other = 0,
        Other_NoExpress = 1,
        自定义物流 = Other,
        无需物流 = Other_NoExpress,
        Shunfeng = 2,
        Shentong = 3,
        Yuantong = 4,
        Zhongtong = 5,
        Yunda = 6,
        Tiantian = 7,
        Huitong = 8,
        Quanfeng = 9,
        Debang = 10,
        Zhaijisong = 11,
        ems = 12,
        Guotongkuaidi = 13,
        Jiayunmei = 14,
        Leimingda = 15,
        Huoban = 16,
        Xinfengwu = 17,
        Syjt = 18,
        Cce = 19
    }
}

namespace PelleVio.Domain.Order
{
    /// <summary>
    /// 订单商品的退款信息（字段同 Response.Wei.RefundInfo）。
    /// </summary>
    public class RefundInfo : PelleVio.Response.Wei.RefundInfo
    {
    }

    /// <summary>
    /// 订单（调用方的字段在订单保存处按需要增加）。
    /// </summary>
    public class VOrder : VObject
    {
    }
}

namespace PelleVio.Response.Wei
{
    /// <summary>
    /// 订单中的一个商品（字段同 Domain.Order.VItem）。
    /// </summary>
    public class Item : PelleVio.Domain.Order.VItem
    {
    }
}

namespace PelleVio.Domain.Product
{
    /// <summary>
    /// 商品。
    /// </summary>
    public class VProductItem : VObject
    {
        [XmlElement("item_name")]
        public string ItemName { get; set; }
    }
}

namespace PelleVio.Response.Order
{
    /// <summary>
    /// 订单详情的响应。
    /// </summary>
    public class VOrderGetResponse : VResponse
    {
        [XmlElement("result")]
        public PelleVio.Domain.Order.VOrder Order { get; set; }
    }
}

namespace PelleVio.Response.Product
{
    /// <summary>
    /// 商品详情的响应。
    /// </summary>
    public class VGetProductItemResponse : VResponse
    {
        [XmlElement("result")]
        public PelleVio.Domain.Product.VProductItem ProductItem { get; set; }
    }
}

namespace PelleVio.Request.Desc
{
    using System.Collections.Generic;
    using PelleVio.Response.Desc;

    /// <summary>
    /// selvefen.item.detail.get 取商品的图文详情（客户端对它另带 auth_userid）。
    /// </summary>
    public class VGetItemDetailRequest : BaseRequest<VGetItemDetailResponse>
    {
        public string ItemId { get; set; }

        public override string GetApiName()
        {
            return "selvefen.item.detail.get";
        }

        public override IDictionary<string, string> GetBusinessParams()
        {
            VDictionary textParams = new VDictionary();
            textParams.Add("itemid", this.ItemId);
            if (this.BusinessParams != null)
            {
                textParams.AddAll(this.BusinessParams);
            }
            return textParams;
        }

        public override void Validate()
        {
            RequestValidator.ValidateRequired("itemid", this.ItemId);
        }
    }
}

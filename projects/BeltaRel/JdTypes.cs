using System.Collections.Generic;
using BeltaRel.domain.order;
using BeltaRel.domain.print;
using Newtonsoft.Json;

namespace BeltaRel.domain.vender
{
    /// <summary>
    /// 商家发货地址；full_area_id 为 "省id,市id,区id"。
    /// </summary>
    public class ShipAddressVO : JdObject
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("contact")]
        public string Contact { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }

        [JsonProperty("zip_code")]
        public string Zip_code { get; set; }

        [JsonProperty("full_address")]
        public string Full_address { get; set; }

        [JsonProperty("full_area_id")]
        public string Full_area_id { get; set; }

        [JsonProperty("default_address_flag")]
        public string Default_address_flag { get; set; }

        [JsonProperty("modify_time")]
        public string Modify_time { get; set; }
    }
}

namespace BeltaRel.domain.order
{
    /// <summary>
    /// 手机号加密的结果。
    /// </summary>
    public class EncryptMobileNumResult : JdObject
    {
        [JsonProperty("code")]
        public string code { get; set; }

        [JsonProperty("message")]
        public string message { get; set; }

        [JsonProperty("data")]
        public EncryptMobileResult data { get; set; }
    }

    /// <summary>
    /// 订单手机号查询的结果，data 以订单号为键。
    /// </summary>
    public class GetMobileListResult : JdObject
    {
        [JsonProperty("code")]
        public int code { get; set; }

        [JsonProperty("message")]
        public string message { get; set; }

        [JsonProperty("data")]
        public Dictionary<string, GetMobileListOrderSensitiveModel> data { get; set; }
    }
}

namespace BeltaRel.domain.print
{
    /// <summary>
    /// 一个承运商的标准模板。
    /// </summary>
    public class StandardTemplate : JdObject
    {
        [JsonProperty("cpCode")]
        public string cpCode { get; set; }

        [JsonProperty("standardTemplates")]
        public List<StandardTemplateDTO> standardTemplates { get; set; }
    }

    /// <summary>
    /// 标准模板。
    /// </summary>
    public class StandardTemplateDTO : JdObject
    {
        [JsonProperty("standardTemplateName")]
        public string standardTemplateName { get; set; }

        [JsonProperty("standardTemplateUrl")]
        public string standardTemplateUrl { get; set; }

        [JsonProperty("standardWaybillType")]
        public string standardWaybillType { get; set; }
    }

    /// <summary>
    /// 商家自定义模板（调用方未读取其字段）。
    /// </summary>
    public class UserTemplate : JdObject
    {
    }

    /// <summary>
    /// 商家自定义区（调用方未读取其字段）。
    /// </summary>
    public class CustomAreaDo : JdObject
    {
    }
}

namespace BeltaRel.response.print
{
    /// <summary>
    /// 打印模板列表的响应。
    /// </summary>
    public class GetTemplateListResponse : JdPrintResponse
    {
        [JsonProperty("datas")]
        public TemplateDTO datas { get; set; }
    }
}

namespace BeltaRel.response.alpha
{
    /// <summary>
    /// 运单解绑的响应。
    /// </summary>
    public class WaybillUnbindResponse : JdResponse
    {
        [JsonProperty("resultInfo")]
        public WaybillUnbindResponseChild ResultInfo { get; set; }
    }

    public class WaybillUnbindResponseChild
    {
        [JsonProperty("statusCode")]
        public int StatusCode { get; set; }

        [JsonProperty("statusMessage")]
        public string StatusMessage { get; set; }
    }
}

namespace BeltaRel.Response.Order
{
    /// <summary>
    /// 订单出库（发货）的响应。
    /// </summary>
    public class OrdersoplogisticsUpdateResponse : JdResponse
    {
        /// <summary>
        /// 回传运单号的结果
        /// </summary>
        [JsonProperty("returnType")]
        public OrdersoplogisticsUpdateReturnType returnType { get; set; }
    }

    /// <summary>
    /// 回传运单号的结果：是否成功。
    /// </summary>
    public class OrdersoplogisticsUpdateReturnType
    {
        [JsonProperty("success")]
        public bool success { get; set; }
    }
}

namespace BeltaRel.Response.Ware
{
    /// <summary>
    /// 删除商品的响应。
    /// </summary>
    public class WareDeleteResponse : JdResponse
    {
    }

    /// <summary>
    /// 商品上架的响应。
    /// </summary>
    public class WareUpdateListingResponse : JdResponse
    {
    }
}

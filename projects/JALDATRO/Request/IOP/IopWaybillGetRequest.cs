using JALDATRO.Common;
using JALDATRO.Response.IOP;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace JALDATRO.Request.IOP
{
    public class IopWaybillGetRequest : IDYXDRequest<IopWaybillGetResponse>
    {
        public IOPSenderInfo sender { get; set; }
        public List<IOPWaybillGet> order_infolists { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/iop/waybillGet";
        }

        public string GetMethod()
        {
            return "iop.waybillGet";
        }

        /// <summary>
        /// Each entry is serialised with GetSortJson and joined into a JSON array under the key
        /// trade_order_list, not order_infolists; a null or empty list sends an empty string.
        /// </summary>
        public IDictionary<string, string> GetParameters()
        {
            string order_infolist = string.Empty;
            if (order_infolists != null && order_infolists.Count > 0)
            {
                order_infolist = "[";
                foreach (IOPWaybillGet _item in order_infolists)
                {
                    string _str = MELLEDORUtil.GetSortJson(_item);
                    order_infolist += _str + ",";
                }

                // Trim only removes the loop's trailing comma, since each element ends with a
                // closing brace.
                order_infolist = order_infolist.Trim(',') + "]";
            }
            MELLEDORDictionary dic = new MELLEDORDictionary();
            // sender is serialised the same way and goes out as a nested JSON string.
            dic.Add("sender", MELLEDORUtil.GetSortJson(sender));
            dic.Add("trade_order_list", order_infolist);

            return dic;

        }

        #endregion
    }

    public class IOPSenderInfo
    {

        public IOPContact contact { get; set; }

        public IOPAddress address { get; set; }
    }

    /// <summary>
    /// phone and mobile are left out of the JSON when null, while name is always written.
    /// </summary>
    public class IOPContact
    {
        /// <summary>
        /// 姓名
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 固定电话
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string phone { get; set; }

        /// <summary>
        /// 手机
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string mobile { get; set; }
    }
    /// <summary>
    /// streetCode and streetName are omitted when null; the other address fields are written even
    /// as null.
    /// </summary>
    public class IOPAddress
    {
        /// <summary>
        /// 国家（地区）编码
        /// </summary>
        public string countryCode { get; set; }
        /// <summary>
        /// 省份编码
        /// </summary>
        public string provinceCode { get; set; }

        /// <summary>
        /// 省份名称
        /// </summary>
        public string provinceName { get; set; }

        /// <summary>
        /// 市编码
        /// </summary>
        public string cityCode { get; set; }

        /// <summary>
        /// 市名称
        /// </summary>
        public string cityName { get; set; }

        /// <summary>
        /// 区县编码
        /// </summary>
        public string districtCode { get; set; }

        /// <summary>
        /// 区县名称
        /// </summary>
        public string districtName { get; set; }

        /// <summary>
        /// 街道编码
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string streetCode { get; set; }

        /// <summary>
        /// 街道名
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string streetName { get; set; }

        /// <summary>
        /// 详细地址
        /// </summary>
        public string detailAddress { get; set; }

    }

    /// <summary>
    /// The order list is serialised as nested JSON inside each entry by GetSortJson.
    /// </summary>
    public class IOPWaybillGet
    {
        /// <summary>
        /// 授权用户的唯一id
        /// </summary>
        public long user_id { get; set; }
        public List<IopWaybillOrderInfo> order_infos { get; set; }

        /// <summary>
        /// 物流公司编码
        /// </summary>

        public string company_code { get; set; }
    }

    /// <summary>
    /// 订单详细
    /// </summary>
    public class IopWaybillOrderInfo
    {
        /// <summary>
        /// 服务列表
        /// zl_304_ZDQ 中转区
        /// CMGF 当日达
        /// zl_305_cod 支持cod服务
        /// NTFSD 次日达
        /// zl_305_AZL 安装入柜pos机服务（邮政）
        /// zl_9n9w_SHDF 生活代付
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<OrderInfos_ServiceList> service_list { get; set; }
        /// <summary>
        /// 快递类型:包括如下类型
        ///Normal:标准快递
        ///zhongledan:中乐单
        ///Preferential:优速宅配
        ///diguoduan:递国段
        ///Postal: 邮政
        ///EMS:EMS标准快递
        ///youzhengguonei:邮政国内
        ///youzhengguoji:邮政国际
        ///youzhengct:邮政CT
        ///TieFang:铁路快运
        ///ShunfengSameCity:顺丰同城
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string product_type { get; set; }

        /// <summary>
        /// 支付方式：
        /// 0：已付
        /// 1：现付
        /// 2：到付
        /// 3：月结
        /// 4：第三方月结卡号
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int pay_method { get; set; }

        /// <summary>
        /// 代销订单号	必填	买家下单时的订单号，允许使用数字、字母、符或组合，最长30个字符
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string distr_order_id { get; set; }

        /// <summary>
        /// NullValueHandling.Ignore only omits null; on value-type fields such as pay_method,
        /// is_sign_back and pay_amount it never applies, so their 0 defaults are always sent.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<OrderInfos_Items> items { get; set; }

        /// <summary>
        /// 发件人揽件时间，格式:YYYY-MM-DD HH:mm:ss
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string sender_fetch_time { get; set; }

        /// <summary>
        /// 是否返回签单 0:否 1:是
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int is_sign_back { get; set; }

        /// <summary>
        /// 包裹备注
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string remark { get; set; }

        /// <summary>
        /// 额外说明
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string extra { get; set; }

        /// <summary>
        /// 收件代收金额，单位: 分 (等于支付宝到付金额) 如果cod服务，那么该值必须为大于0的值
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long pay_amount { get; set; }

        /// <summary>
        /// 包裹件数
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string total_pack_count { get; set; }

        /// <summary>
        /// 总重量,kg
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string total_weight { get; set; }

        /// <summary>
        /// 总长 cm
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string total_length { get; set; }

        /// <summary>
        /// 总宽 cm
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string total_width { get; set; }

        /// <summary>
        /// 总高 cm
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string total_height { get; set; }

        /// <summary>
        /// 总体积 cm3
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string volume { get; set; }

        /// <summary>
        /// 包裹ID： *跟据子单号规则生成 使用限制仅针对EMS的5位代码的客户
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string pack_id { get; set; }

        /// <summary>
        /// delivery_req is omitted when null; when set, both its bool flags are always written,
        /// false included.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DeliveryReq delivery_req { get; set; }

        /// <summary>
        /// 物流公司编码	必填	参考《电子面单云打印接口申请线下电子面单通用测试使用-物流公司编码列表》
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string company_code { get; set; }

    }

    public class DeliveryReq
    {
        /// <summary>
        /// 是否需要中转揽件
        /// </summary>
        public bool is_center_delivery { get; set; }

        /// <summary>
        /// 是否需要快递员上门取件
        /// </summary>
        public bool is_pickup_self { get; set; }
    }
}

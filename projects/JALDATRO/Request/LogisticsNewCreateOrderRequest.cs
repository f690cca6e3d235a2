/*
 * Places new shipping orders with a carrier: one SenderInfo and a list of OrderInfos, each holding
 * receiver, item, service and package data, go out in one request. GetParameters builds JSON array
 * text from MELLEDORUtil.GetSortJson output for each OrderInfos and passes sender_info through the
 * same helper. The JsonProperty attributes on the nested classes take effect wherever Json.NET
 * serializes them. Path and method are "/logistics/newCreateOrder" and "logistics.newCreateOrder".
 */
using System;
using System.Collections.Generic;
using JALDATRO.Common;
using JALDATRO.Response;
using Newtonsoft.Json;

namespace JALDATRO.Request
{
    /// <summary>
    /// 物流新下单接口
    /// </summary>
    public class LogisticsNewCreateOrderRequest : IDYXDRequest<LogisticsNewCreateOrderResponse>
	{

        public string logistics_code { get; set; }

        public SenderInfo sender_info { get; set; }

        public List<OrderInfos> order_infos { get; set; }

        public int user_id { get; set; }

        public string order_channel { get; set; }

        public IDictionary<string, string> GetParameters()
        {
            // Orders are joined as in the SF order request: "[" plus each order's JSON and a
            // comma, then the ends trimmed of commas and "]" appended. Orders a and b give
            // "[a,b]"; a null or empty order_infos leaves the text empty rather than "[]".
            string Sboject = string.Empty;
            if (this.order_infos != null && this.order_infos.Count > 0)
            {
                Sboject = "[";
                foreach (OrderInfos impa in this.order_infos)
                {
                    string substr = MELLEDORUtil.GetSortJson(impa);
                    Sboject = Sboject + substr + ",";
                }
                Sboject = Sboject.Trim(',') + "]";
            }
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            parameters.Add("logistics_code", this.logistics_code);
            // sender_info goes through GetSortJson as one object, not inside an array.
            parameters.Add("sender_info", MELLEDORUtil.GetSortJson(this.sender_info));
            parameters.Add("order_infos", Sboject);
            // user_id is an int and is always added, 0 when unset.
            parameters.Add("user_id", this.user_id);
            parameters.Add("order_channel", this.order_channel);
            
			return parameters;
		}

        public string GetApiName()
        {
            return "/logistics/newCreateOrder";
        }

        public string GetMethod()
        {
            return "logistics.newCreateOrder";
        }
    }
    /// <summary>
    /// Sender block: one address and one contact, each its own object.
    /// </summary>
    public class SenderInfo
    {
        public SenderInfo_Address address { set; get; }

        public SenderInfo_Contact contact { set; get; }
    }

    /// <summary>
    /// One order. Json.NET drops a string, list or object member marked NullValueHandling.Ignore
    /// when it is null. pay_method, pay_amount and is_sign_back are value types that can't be null,
    /// so they are always written, 0 when unset. Weight, size, volume and total_pack_count are
    /// strings the caller formats.
    /// </summary>
    public class OrderInfos
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string order_id { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string pack_id { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string product_type { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<OrderInfos_ServiceList> service_list { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int pay_method { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long pay_amount { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public OrderInfos_PodModelAddress pod_model_address { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public OrderInfos_ReceiverInfo receiver_info { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<OrderInfos_Items> items { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string sender_fetch_time { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int is_sign_back { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string remark { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string extra { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string total_pack_count { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string total_weight { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string total_length { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string total_width { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string total_height { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string volume { get; set; }
    }

    /// <summary>
    /// Sender address; under Json.NET's default settings only street_name is left out when null,
    /// and the other fields are written as null.
    /// </summary>
    public class SenderInfo_Address
    {/// <summary>
     /// 商家地址
     /// </summary>
        public string country_code { set; get; }
        public string province_name { set; get; }
        public string city_name { set; get; }
        public string district_name { set; get; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string street_name { set; get; }
        public string detail_address { set; get; }
    }

    /// <summary>
    /// Sender contact: name is always written, while phone and mobile are dropped when null, so
    /// either can be left unset.
    /// </summary>
    public class SenderInfo_Contact
    {/// <summary>
     /// 商家联系人
     /// </summary>
        public string name { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string phone { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string mobile { get; set; }
    }

    /// <summary>
    /// One value-added service as a code/value pair of strings.
    /// </summary>
    public class OrderInfos_ServiceList
    {/// <summary>
     /// 增值服务
     /// </summary>
        public string service_code { get; set; }

        public string service_value { get; set; }
    }

    /// <summary>
    /// POD template address; none of its fields carries an attribute, so null fields follow the
    /// serializer's settings.
    /// </summary>
    public class OrderInfos_PodModelAddress
    {/// <summary>
     /// pod模板地址
     /// </summary>
        public string country_code { set; get; }
        public string province_name { set; get; }
        public string city_name { set; get; }
        public string district_name { set; get; }
        public string street_name { set; get; }
        public string detail_address { set; get; }
    }

    /// <summary>
    /// One item line; item_name and item_specs drop out when null, while the four long counts and
    /// measures are always written, 0 when unset.
    /// </summary>
    public class OrderInfos_Items
    {/// <summary>
     /// 物料信息
     /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string item_name { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string item_specs { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long item_count { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long item_volume { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long item_weight { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long item_net_weight { get; set; }
    }

    /// <summary>
    /// Receiver block mirroring SenderInfo: an address object and a contact object.
    /// </summary>
    public class OrderInfos_ReceiverInfo
    {
        public OrderInfos_ReceiverInfo_Address address { set; get; }

        public OrderInfos_ReceiverInfo_contact contact { set; get; }
    }

    /// <summary>
    /// Receiver address with the same rule as the sender address: only street_name is omitted when
    /// null.
    /// </summary>
    public class OrderInfos_ReceiverInfo_Address
    {/// <summary>
     /// 商家地址
     /// </summary>
        public string country_code { set; get; }
        public string province_name { set; get; }
        public string city_name { set; get; }
        public string district_name { set; get; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string street_name { set; get; }
        public string detail_address { set; get; }
    }

    /// <summary>
    /// Receiver contact: name is always written, and phone and mobile only when set.
    /// </summary>
    public class OrderInfos_ReceiverInfo_contact
    {/// <summary>
     /// 用户联系人
     /// </summary>
        public string name { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string phone { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string mobile { get; set; }
    }
}

// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ShopeeSDK.Response;

namespace ShopeeSDK.Request
{
    /// <summary>
    /// 按创建或更新时间分页取订单列表
    /// </summary>
    public class GetOrderListRequest : IShopeeRequest<GetOrderListResponse>
    {
        public DateTime? create_time_from { get; set; }

        public DateTime? create_time_to { get; set; }

        public DateTime? update_time_from { get; set; }

        public DateTime? update_time_to { get; set; }

        public string pagination_entries_per_page { get; set; }

        public string pagination_offset { get; set; }

        public string GetApiName()
        {
            return "/api/v1/orders/basics";
        }

        public string GetApiUrl()
        {
            return "https://partner.shopeemobile.com/api/v1/orders/basics";
        }

        public IDictionary<string, string> GetParameters()
        {
            ShopeeDictionary parameters = new ShopeeDictionary();
            if (this.create_time_from != null)
            {
                // 时间按 Unix 秒发送
                parameters.Add("create_time_from", (long)(this.create_time_from.Value.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds);
            }
            if (this.create_time_to != null)
            {
                // 时间按 Unix 秒发送
                parameters.Add("create_time_to", (long)(this.create_time_to.Value.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds);
            }
            if (this.update_time_from != null)
            {
                // 时间按 Unix 秒发送
                parameters.Add("update_time_from", (long)(this.update_time_from.Value.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds);
            }
            if (this.update_time_to != null)
            {
                // 时间按 Unix 秒发送
                parameters.Add("update_time_to", (long)(this.update_time_to.Value.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds);
            }
            parameters.Add("pagination_entries_per_page", this.pagination_entries_per_page);
            parameters.Add("pagination_offset", this.pagination_offset);
            return parameters;
        }
    }

    /// <summary>
    /// 按订单状态分页取订单列表
    /// </summary>
    public class GetOrdersByStatusRequest : IShopeeRequest<GetOrdersByStatusResponse>
    {
        public string order_status { get; set; }

        public DateTime? create_time_from { get; set; }

        public DateTime? create_time_to { get; set; }

        public string pagination_entries_per_page { get; set; }

        public string pagination_offset { get; set; }

        public string GetApiName()
        {
            return "/api/v1/orders/get";
        }

        public string GetApiUrl()
        {
            return "https://partner.shopeemobile.com/api/v1/orders/get";
        }

        public IDictionary<string, string> GetParameters()
        {
            ShopeeDictionary parameters = new ShopeeDictionary();
            parameters.Add("order_status", this.order_status);
            if (this.create_time_from != null)
            {
                // 时间按 Unix 秒发送
                parameters.Add("create_time_from", (long)(this.create_time_from.Value.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds);
            }
            if (this.create_time_to != null)
            {
                // 时间按 Unix 秒发送
                parameters.Add("create_time_to", (long)(this.create_time_to.Value.ToUniversalTime() - new DateTime(1970, 1, 1)).TotalSeconds);
            }
            parameters.Add("pagination_entries_per_page", this.pagination_entries_per_page);
            parameters.Add("pagination_offset", this.pagination_offset);
            return parameters;
        }
    }

    /// <summary>
    /// 取订单详情（ordersn_list 为 JSON 数组文本）
    /// </summary>
    public class GetOrderDetailsRequest : IShopeeRequest<GetOrderDetailsResponse>
    {
        public string ordersn_list { get; set; }

        public string GetApiName()
        {
            return "/api/v1/orders/detail";
        }

        public string GetApiUrl()
        {
            return "https://partner.shopeemobile.com/api/v1/orders/detail";
        }

        public IDictionary<string, string> GetParameters()
        {
            ShopeeDictionary parameters = new ShopeeDictionary();
            parameters.Add("ordersn_list", this.ordersn_list);
            return parameters;
        }
    }

    /// <summary>
    /// 取订单的收入明细
    /// </summary>
    public class GetEscrowDetailsRequest : IShopeeRequest<GetEscrowDetailsResponse>
    {
        public string GetApiName()
        {
            return "/api/v1/orders/my_income";
        }

        public string GetApiUrl()
        {
            return "https://partner.shopeemobile.com/api/v1/orders/my_income";
        }

        public IDictionary<string, string> GetParameters()
        {
            ShopeeDictionary parameters = new ShopeeDictionary();
            return parameters;
        }
    }

    /// <summary>
    /// 取消订单
    /// </summary>
    public class CancelOrderRequest : IShopeeRequest<CancelOrderResponse>
    {
        public string GetApiName()
        {
            return "/api/v1/orders/cancel";
        }

        public string GetApiUrl()
        {
            return "https://partner.shopeemobile.com/api/v1/orders/cancel";
        }

        public IDictionary<string, string> GetParameters()
        {
            ShopeeDictionary parameters = new ShopeeDictionary();
            return parameters;
        }
    }

    /// <summary>
    /// 拆分订单
    /// </summary>
    public class SplitOrderRequest : IShopeeRequest<SplitOrderResponse>
    {
        public string GetApiName()
        {
            return "/api/v1/orders/split";
        }

        public string GetApiUrl()
        {
            return "https://partner.shopeemobile.com/api/v1/orders/split";
        }

        public IDictionary<string, string> GetParameters()
        {
            ShopeeDictionary parameters = new ShopeeDictionary();
            return parameters;
        }
    }

    /// <summary>
    /// 取单个商品详情
    /// </summary>
    public class GetItemDetailRequest : IShopeeRequest<GetItemDetailResponse>
    {
        public long ItemId { get; set; }

        public string GetApiName()
        {
            return "/api/v1/item/get";
        }

        public string GetApiUrl()
        {
            return "https://partner.shopeemobile.com/api/v1/item/get";
        }

        public IDictionary<string, string> GetParameters()
        {
            ShopeeDictionary parameters = new ShopeeDictionary();
            parameters.Add("item_id", this.ItemId);
            return parameters;
        }
    }

    /// <summary>
    /// 取店铺信息
    /// </summary>
    public class GetShopInfoRequest : IShopeeRequest<GetShopInfoResponse>
    {
        public string GetApiName()
        {
            return "/api/v1/shop/get";
        }

        public string GetApiUrl()
        {
            return "https://partner.shopeemobile.com/api/v1/shop/get";
        }

        public IDictionary<string, string> GetParameters()
        {
            ShopeeDictionary parameters = new ShopeeDictionary();
            return parameters;
        }
    }
}

namespace ShopeeSDK
{
    /// <summary>
    /// 取店铺的取件地址
    /// </summary>
    public class GetAddressRequest : Request.IShopeeRequest<GetAddressResponse>
    {
        public string GetApiName()
        {
            return "/api/v1/logistics/address/get";
        }

        public string GetApiUrl()
        {
            return "https://partner.shopeemobile.com/api/v1/logistics/address/get";
        }

        public IDictionary<string, string> GetParameters()
        {
            ShopeeDictionary parameters = new ShopeeDictionary();
            return parameters;
        }
    }
}

namespace ShopeeSDK.Response
{
    /// <summary>
    /// GetOrderListResponse 接口的响应
    /// </summary>
    public class GetOrderListResponse : ShopeeResponse
    {
        [JsonProperty("orders")]
        public List<ordersDetail> orders { get; set; }

        [JsonProperty("more")]
        public bool more { get; set; }

        [JsonProperty("msg")]
        public string message { get; set; }
    }

    /// <summary>
    /// GetOrdersByStatusResponse 接口的响应
    /// </summary>
    public class GetOrdersByStatusResponse : ShopeeResponse
    {
        [JsonProperty("orders")]
        public List<ordersDetail> orders { get; set; }

        [JsonProperty("more")]
        public bool more { get; set; }

        [JsonProperty("msg")]
        public string message { get; set; }
    }

    /// <summary>
    /// GetOrderDetailsResponse 接口的响应
    /// </summary>
    public class GetOrderDetailsResponse : ShopeeResponse
    {
        [JsonProperty("orders")]
        public List<ordersDetail> orders { get; set; }
    }

    /// <summary>
    /// GetEscrowDetailsResponse 接口的响应
    /// </summary>
    public class GetEscrowDetailsResponse : ShopeeResponse
    {
    }

    /// <summary>
    /// CancelOrderResponse 接口的响应
    /// </summary>
    public class CancelOrderResponse : ShopeeResponse
    {
    }

    /// <summary>
    /// SplitOrderResponse 接口的响应
    /// </summary>
    public class SplitOrderResponse : ShopeeResponse
    {
    }

    /// <summary>
    /// GetItemDetailResponse 接口的响应
    /// </summary>
    public class GetItemDetailResponse : ShopeeResponse
    {
        [JsonProperty("item")]
        public ItemDetail item { get; set; }
    }

    /// <summary>
    /// GetShopInfoResponse 接口的响应（e-waybill 模块以 ShopInfoResponse 之名读它）
    /// </summary>
    public class GetShopInfoResponse : ShopInfoResponse
    {
    }

    /// <summary>
    /// 店铺信息：所在站点、状态和跨境主店下的站点店铺
    /// </summary>
    public class ShopInfoResponse : ShopeeResponse
    {
        [JsonProperty("country")]
        public string Country { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("sip_a_shops")]
        public List<SipAShops> SipAShop { get; set; }
    }

    /// <summary>
    /// GetAddressResponse 接口的响应
    /// </summary>
    public class GetAddressResponse : ShopeeResponse
    {
        [JsonProperty("address_list")]
        public List<LogisticAddress> Address_List { get; set; }
    }

    /// <summary>
    /// 订单（列表与详情同形）
    /// </summary>
    public class ordersDetail
    {
        [JsonProperty("ordersn")]
        public string ordersn { get; set; }

        [JsonProperty("items")]
        public List<ordersDetailItem> items { get; set; }

        [JsonProperty("order_status")]
        public string order_status { get; set; }

        [JsonProperty("total_amount")]
        public string total_amount { get; set; }

        [JsonProperty("create_time")]
        public string create_time { get; set; }

        [JsonProperty("update_time")]
        public string update_time { get; set; }

        [JsonProperty("pay_time")]
        public string pay_time { get; set; }

        [JsonProperty("message_to_seller")]
        public string message_to_seller { get; set; }

        [JsonProperty("note")]
        public string note { get; set; }

        [JsonProperty("actual_shipping_cost")]
        public string actual_shipping_cost { get; set; }

        [JsonProperty("tracking_no")]
        public string tracking_no { get; set; }

        [JsonProperty("shipping_carrier")]
        public string shipping_carrier { get; set; }

        [JsonProperty("buyer_username")]
        public string buyer_username { get; set; }

        [JsonProperty("recipient_address")]
        public recipientAddress recipient_address { get; set; }
    }

    /// <summary>
    /// 订单的收件地址
    /// </summary>
    public class recipientAddress
    {        [JsonProperty("name")]
        public string name { get; set; }

        [JsonProperty("phone")]
        public string phone { get; set; }

        [JsonProperty("zipcode")]
        public string zipcode { get; set; }

        [JsonProperty("country")]
        public string country { get; set; }

        [JsonProperty("state")]
        public string state { get; set; }

        [JsonProperty("city")]
        public string city { get; set; }

        [JsonProperty("district")]
        public string district { get; set; }

        [JsonProperty("full_address")]
        public string full_address { get; set; }
    }

    /// <summary>
    /// 订单中的一个商品
    /// </summary>
    public class ordersDetailItem
    {
        [JsonProperty("item_id")]
        public string item_id { get; set; }

        [JsonProperty("item_name")]
        public string item_name { get; set; }

        [JsonProperty("item_sku")]
        public string item_sku { get; set; }

        [JsonProperty("variation_id")]
        public string variation_id { get; set; }

        [JsonProperty("variation_name")]
        public string variation_name { get; set; }

        [JsonProperty("variation_sku")]
        public string variation_sku { get; set; }

        [JsonProperty("variation_quantity_purchased")]
        public string variation_quantity_purchased { get; set; }

        [JsonProperty("variation_original_price")]
        public string variation_original_price { get; set; }
    }

    /// <summary>
    /// 商品详情
    /// </summary>
    public class ItemDetail
    {
        [JsonProperty("images")]
        public List<string> images { get; set; }
    }

    /// <summary>
    /// 跨境主店下的一个站点店铺
    /// </summary>
    public class SipAShops
    {
        [JsonProperty("a_shop_id")]
        public string AShopId { get; set; }

        [JsonProperty("country")]
        public string Country { get; set; }
    }

    /// <summary>
    /// 取件地址
    /// </summary>
    public class LogisticAddress
    {
        [JsonProperty("address_id")]
        public string Address_Id { get; set; }
    }
}

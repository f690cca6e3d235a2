/*
 * Builds the address-modify call for an order. GetParameters sends the order id, receiver and
 * phone as plain strings, and turns the nested post_addr tree into one JSON string under
 * "post_addr". The tree's levels (province, city, town, street) all share the id and name shape
 * defined on province. GetMethod derives its name from GetApiName the same way the other requests
 * do, giving "order.addressModify".
 */
using JALDATRO.Response;
using System;
using System.Collections.Generic;
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Request
{
    public class AddressModifyRequest : IDYXDRequest<AddressModifyResponse>
    {
        /// <summary>
        /// 订单ID
        /// </summary>
        public string order_id { get; set; }
        /// <summary>
        /// 收货人
        /// </summary>
        public string post_receiver { get; set; }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string post_tel { get; set; }
        /// <summary>
        /// 收货地址详细
        /// </summary>
        public post_addr post_addr { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/order/addressModify";
        }

       
        public string GetMethod()
        {
            return GetApiName().Replace("/", ".").Remove(0, 1);
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            parameters.Add("order_id", order_id);
            // Json.NET writes the whole nested object, including each level's id and name, as a
            // single string value. Property names come out as declared, for example
            // "address_detail" and "land_mark".
            parameters.Add("post_addr", Newtonsoft.Json.JsonConvert.SerializeObject(post_addr));
            parameters.Add("post_receiver", post_receiver);
            parameters.Add("post_tel", post_tel);
            return parameters;
        }

        #endregion
    }
    public class post_addr
    {
        /// <summary>
        /// 街道地址
        /// </summary>
        public string address_detail { get; set; }
        /// <summary>
        /// 市
        /// </summary>
        public city city { get; set; }
        public string land_mark { get; set; }
        /// <summary>
        /// 省
        /// </summary>
        public province province { get; set; }
        /// <summary>
        /// 街道地址
        /// </summary>
        public street street { get; set; }
        /// <summary>
        /// 区
        /// </summary>
        public town town { get; set; }
    }
    public class province
    {
        public string id { get; set; }
        public string name { get; set; }
    }
    /// <summary>
    /// city, town and street add nothing, so each serializes as {"id":...,"name":...}.
    /// </summary>
    public class city : province
    {

    }
    public class town : province
    {

    }
    public class street : province
    {

    }

}

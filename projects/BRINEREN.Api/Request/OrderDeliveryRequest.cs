/*
 * Builds the POST request for the delivery push endpoint, sending every DeliveryParam as one JSON
 * array string under the single "param" parameter. GetParameters calls GetJson, which writes the
 * array by hand. Only SubPackage goes through Json.NET, so it is embedded as nested JSON, while
 * the other fields are spliced in as text.
 */
using System;
using System.Collections.Generic;
using BRINEREN.Api.Response;
using Newtonsoft.Json;
using System.Collections;


namespace BRINEREN.Api.Request
{
    /// <summary>
    /// 发货服务API接口
    /// </summary>
    public class OrderDeliveryRequest : IBrinerenRequest<OrderDeliveryResponse>
    {     
        ///Param 接口数据传递的参数
        public IList<DeliveryParam> Param { get; set; }

        public string GetApiName()
        {
            return "/merchantapi/pushdeliverymsg";
        }
        
        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string,string> GetParameters()
        {
            BrinerenDictionary parameters = new BrinerenDictionary();                       
            parameters.Add("param", GetJson());
            return parameters;
        }

        private string GetJson()
        {
            string roomJson = string.Empty;
            // Each entry becomes one object followed by a comma, and the last comma is trimmed
            // before the closing bracket, so two entries give "[{...},{...}]". Type is written
            // without quotes, so "0" appears as the number 0.
            if (Param != null && Param.Count>0)
            {
                roomJson = "[";
                foreach (DeliveryParam param in Param)
                {                  
                    // A null SubPackage is serialized by Json.NET as null.
                    string subPackageStr = JsonConvert.SerializeObject(param.SubPackage);
                    roomJson += "{\"orderId\":\"" + param.OrderId + "\",\"subOrderIds\":\"" + param.SubOrderIds + "\",\"subPackage\":" + subPackageStr + ",\"deliveryComCode\":\"" + param.DeliveryComCode + "\",\"deliveryNo\":\"" + param.DeliveryNo + "\",\"type\":" + param.Type + "},";
                }
                roomJson = roomJson.TrimEnd(',') + "]";
            }
            else
            {
                // For a null or empty Param this fixed string is sent, so GetJson never returns an
                // empty string and BrinerenDictionary never drops the "param" entry.
                roomJson = "[{\"orderId\":\"\",\"deliveryComCode\":\"\",\"deliveryNo\":\"\",\"type\":}]";
            }
            return roomJson;
        }
    }

    public class DeliveryParam
    {
        /// <summary>
        /// 母订单ID
        /// </summary>
        public string OrderId { get; set; }
        /// <summary>
        /// 子订单ID逗号隔开的字符串
        /// </summary>
        public string SubOrderIds { get; set; }
        /// <summary>
        /// 分包信息
        /// </summary>
        public IList<Package> SubPackage { get; set; }
        /// <summary>
        /// 快递公司编码英文字符串
        /// </summary>
        public string DeliveryComCode { get; set; }
        /// <summary>
        /// 快递单号
        /// </summary>
        public string DeliveryNo { get; set; }
        /// <summary>
        /// 发货方式0物流发货1无需快递  默认物流发货0
        /// </summary>
        public string Type { get; set; }
    }

   
}

/*
 * Builds the parameters for shipping several orders in one POST on order/delivery/add/batch. As
 * with the single-order request, a non-empty Params is sent as it stands under the params key.
 * Otherwise GetJson writes {"deliveryItems":[...]} with one object for each DeliveryItem, escaping
 * the values through OrderDeliveryAddRequest.EscapeJson. DeliveryItem holds the per-order shipping
 * fields and is also what the update request takes.
 */
using System;
using System.Collections.Generic;
using Pelrenix.Api.Response;

namespace Pelrenix.Api.Request
{
    /// <summary>
    /// 批量订单发货
    /// </summary>
    public class OrdersDeliveryAddBatchRequest : IPelrenixRequest<OrdersDeliveryAddBatchResponse>
    {
        /// <summary>
        /// 发货项
        /// </summary>
        public IList<DeliveryItem> DeliveryItems { get; set; }
        /// <summary>
        /// 请求参数
        /// </summary>
        public string Params { get; set; }

        public string GetApiName()
        {
            return "order/delivery/add/batch";
        }

        public string GetMethod()
        {
            return "POST";
        }

        public IDictionary<string, string> GetParameters()
        {
            PelrenixDictionary parameters = new PelrenixDictionary();
            string json = string.Empty;
            // A non-empty Params wins, and DeliveryItems is then ignored.
            if (!string.IsNullOrEmpty(Params))
            {
                json = Params;
            }
            else
            {
                json = GetJson();
            }
            parameters.Add("params", json);
            return parameters;
        }

        private string GetJson()
        {
            string json = "{\"deliveryItems\":[";
            // A null or empty list gives {"deliveryItems":[]}.
            if (DeliveryItems != null && DeliveryItems.Count > 0)
            {
                // Each element must be non-null, because its properties are read directly.
                foreach (DeliveryItem deliveryItem in DeliveryItems)
                {
                    PelrenixDictionary deliveryItemParams = new PelrenixDictionary();
                    // The four required keys are always added. Unlike the single-order requests,
                    // the loop below does not skip empty values, so an unset field is sent as an
                    // empty string, for example "expressNo":"".
                    deliveryItemParams.Add("expressNo", deliveryItem.ExpressNo);
                    deliveryItemParams.Add("expressCode", deliveryItem.ExpressCode);
                    deliveryItemParams.Add("expressCompany", deliveryItem.ExpressCompany);
                    deliveryItemParams.Add("orderCode", deliveryItem.OrderCode);
                    if (!string.IsNullOrEmpty(deliveryItem.ProductNum))
                    {
                        deliveryItemParams.Add("productNum", deliveryItem.ProductNum);
                    }
                    if (!string.IsNullOrEmpty(deliveryItem.LinkMan))
                    {
                        deliveryItemParams.Add("linkMan", deliveryItem.LinkMan);
                    }
                    if (!string.IsNullOrEmpty(deliveryItem.MobileNo))
                    {
                        deliveryItemParams.Add("mobileNo", deliveryItem.MobileNo);
                    }
                    if (!string.IsNullOrEmpty(deliveryItem.DeliveryProv))
                    {
                        deliveryItemParams.Add("deliveryProv", deliveryItem.DeliveryProv);
                    }
                    if (!string.IsNullOrEmpty(deliveryItem.DeliveryCity))
                    {
                        deliveryItemParams.Add("deliveryCity", deliveryItem.DeliveryCity);
                    }
                    if (!string.IsNullOrEmpty(deliveryItem.DeliveryCounty))
                    {
                        deliveryItemParams.Add("deliveryCounty", deliveryItem.DeliveryCounty);
                    }
                    json += "{";
                    foreach (KeyValuePair<string, string> entry in deliveryItemParams)
                    {
                        // EscapeJson turns a null value into an empty string, so an unset required
                        // field still produces a well-formed pair.
                        json += string.Format("\"{0}\":\"{1}\",", entry.Key, OrderDeliveryAddRequest.EscapeJson(entry.Value));
                    }
                    // Removes the comma after this object's last pair, closes the object, and adds
                    // a comma to separate it from the next object.
                    json = json.Trim(',') + "},";
                }
            }
            // Removes the separator after the last object and closes the array. Two items give
            // {"deliveryItems":[{...},{...}]}. For an empty list the text ends with "[", so there
            // is nothing to trim.
            json = json.Trim(',') + "]}";
            return json;
        }
    }

    /// <summary>
    /// 批量发货请求参数
    /// </summary>
    public class DeliveryItem
    {
        /// <summary>
        /// 平台订单号. 每笔订单都有一个唯一的编号（orderCode）
        /// </summary>
        public string OrderCode { get; set; }
        /// <summary>
        /// 物流单号
        /// </summary>
        public string ExpressNo { get; set; }
        /// <summary>
        /// 物流公司编码
        /// </summary>
        public string ExpressCode { get; set; }
        /// <summary>
        /// 物流公司名称
        /// </summary>
        public string ExpressCompany { get; set; }
        /// <summary>
        /// 此笔发货包含的商品种类
        /// </summary>
        public string ProductNum { get; set; }
        /// <summary>
        /// 发货人姓名
        /// </summary>
        public string LinkMan { get; set; }
        /// <summary>
        /// 发货人手机号或固定电话
        /// </summary>
        public string MobileNo { get; set; }
        /// <summary>
        /// 发货人所在省份
        /// </summary>
        public string DeliveryProv { get; set; }
        /// <summary>
        /// 发货人所在城市
        /// </summary>
        public string DeliveryCity { get; set; }
        /// <summary>
        /// 发货人所在区县
        /// </summary>
        public string DeliveryCounty { get; set; }
    }
}

/*
 * Builds the after-sale order detail call, whose only parameter is OrderId, sent as "order_id".
 * GetMethod turns "/afterSale/orderDetail" into "afterSale.orderDetail" by replacing slashes with
 * dots and dropping the leading dot.
 */
using JALDATRO.Response;
using System;
using System.Collections.Generic;
using JALDATRO.Common;
using Newtonsoft.Json;

namespace JALDATRO.Request
{
    public class AfterSaleOrderDetailRequest:IDYXDRequest<AfterSaleOrderDetailResponse>
    {
        public string OrderId { get; set; }

        #region IDYXDRequest 成员

        public string GetApiName()
        {
            return "/afterSale/orderDetail";
        }

        public string GetMethod()
        {
            return GetApiName().Replace("/", ".").Remove(0, 1);
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            parameters.Add("order_id", OrderId);
            return parameters;
        }

        #endregion
    }
}

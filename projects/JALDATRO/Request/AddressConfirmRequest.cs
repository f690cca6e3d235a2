/*
 * Builds the call that accepts or rejects an order's address change. GetMethod derives the method
 * name from GetApiName, and GetParameters packs both properties under snake_case keys.
 */
using JALDATRO.Common;
using JALDATRO.Response;
using System;
using System.Collections.Generic;

namespace JALDATRO.Request
{
    public class AddressConfirmRequest : IDYXDRequest<AddressConfirmResponse>
    {
        //订单ID
        public string OrderId { get; set; }
        //是否同意（0：不同意 1：同意）
        public string Is_Approved { get; set; }

      

        public string GetApiName()
        {
            return "/order/addressConfirm";
        }


        public string GetMethod()
        {
            // "/order/addressConfirm" becomes ".order.addressConfirm", and removing the first
            // character gives "order.addressConfirm".
            return GetApiName().Replace("/",".").Remove(0,1);
        }

        public IDictionary<string, string> GetParameters()
        {
            MELLEDORDictionary parameters = new MELLEDORDictionary();
            parameters.Add("is_approved", Is_Approved);
            parameters.Add("order_id", OrderId);
            return parameters;
        }
    }
}

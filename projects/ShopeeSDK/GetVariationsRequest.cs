/*
 * Reads an item's tier variation data from the partner API. The interface members describe the
 * call, with item_id as the only parameter. GetContent performs the call directly: it posts
 * item_id to the fixed endpoint through PostDateFunc.ApiPostData, turns the JSON into
 * GetVariationsResponse and keeps the raw reply in Body.
 */
using Renrafen.CommonUtil;
using ShopeeSDK.Response;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ShopeeSDK
{
    public class GetVariationsRequest : Request.IShopeeRequest<GetVariationsResponse>
    {
        public string item_id { set; get; }
        public string GetApiName()
        {
            return "/api/v1/item/tier_var/get";
        }

        public IDictionary<string, string> GetParameters()
        {
            return new ShopeeDictionary() { { "item_id", item_id } };
        }

        public string GetApiUrl()
        {
            return "";
        }

        /// <summary>
        /// 获取变种信息
        /// </summary>
        /// <returns></returns>
        public GetVariationsResponse GetContent()
        {
            string url = "https://partner.shopeemobile.com/api/v1/item/tier_var/get";
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("item_id", item_id);
            string apiResult = PostDateFunc.ApiPostData(url, parameters);
            // If the reply is empty or contains the substring error anywhere in its text, it is
            // returned unparsed, with only Body set.
            if (string.IsNullOrEmpty(apiResult) || apiResult.Contains("error"))
                return new GetVariationsResponse() { Body = apiResult };
            try
            {
                GetVariationsResponse entity = (GetVariationsResponse)JsonClassDic.JsonStringToEntity(apiResult, typeof(GetVariationsResponse));
                // A null from the JSON helper is returned as null, while a thrown exception falls
                // back to a response with only Body set.
                if (entity == null)
                    return null;
                entity.Body = apiResult;
                return entity;
            }
            catch
            {
                return new GetVariationsResponse() { Body = apiResult };
            }
        }
    }
}

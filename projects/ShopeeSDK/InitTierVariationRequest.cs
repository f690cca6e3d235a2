/*
 * Initializes tier variations for an item on the partner API. item_id, tier_variation and
 * variation are sent unchanged under keys of the same names. GetContent posts them to the fixed
 * init endpoint through PostDateFunc.ApiPostData and parses the reply as ItemAdd2Response, storing
 * the raw text in Body. tier_variation and variation are plain strings, so the caller supplies any
 * structured content already formatted as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ShopeeSDK.Response;
using Renrafen.CommonUtil;
namespace ShopeeSDK
{
    public class InitTierVariationRequest : Request.IShopeeRequest<ItemAdd2Response>
    { 
        public string item_id { set; get; }

        public string tier_variation { set; get; }

        public string variation { set; get; }

        public string GetApiName()
        {
            return "/api/v1/item/tier_var/init";
        }

        public IDictionary<string, string> GetParameters()
        {
            return new ShopeeDictionary()
            {
                {"item_id",item_id},
                {"tier_variation",tier_variation},
                {"variation",variation}
            };
        }

        public string GetApiUrl()
        {
            return "";
        }

        /// <summary>
        /// 初始化商品变种
        /// </summary>
        /// <returns></returns>
        public ItemAdd2Response GetContent()
        {
            string url = "https://partner.shopeemobile.com/api/v1/item/tier_var/init";
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("item_id", item_id);
            parameters.Add("tier_variation", tier_variation);
            parameters.Add("variation", variation);
            string apiResult = PostDateFunc.ApiPostData(url, parameters);
            // An empty reply, or any reply that contains the substring error, is handed back
            // unparsed, with the text in Body only.
            if (string.IsNullOrEmpty(apiResult) || apiResult.Contains("error"))
                return new ItemAdd2Response() { Body = apiResult };
            try
            {
                ItemAdd2Response entity = (ItemAdd2Response)JsonClassDic.JsonStringToEntity(apiResult, typeof(ItemAdd2Response));
                // The three outcomes differ: a null from the JSON helper returns null, an
                // exception returns a response with only Body, and success returns the typed
                // entity with Body filled in.
                if (entity == null)
                    return null;
                entity.Body = apiResult;
                return entity;
            }
            catch
            {
                return new ItemAdd2Response() { Body = apiResult };
            }

        }
    }
}

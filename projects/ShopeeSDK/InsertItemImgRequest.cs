/*
 * Adds an image URL to an item at a given position through the partner image insert endpoint.
 * GetParameters describes the three fields for a generic caller. GetContent builds its own string
 * map, posts it with PostDateFunc.ApiPostData and parses the reply as InsertItemImgResponse,
 * keeping the raw text in Body.
 */
using ShopeeSDK.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;

namespace ShopeeSDK
{
    public class InsertItemImgRequest : Request.IShopeeRequest<InsertItemImgResponse>
    {

        public string item_id { set; get; }

        public string image_url { set; get; }

        public int image_position { set; get; }

        public string GetApiName()
        {
            return "/api/v1/item/img/insert";
        }

        public string GetApiUrl()
        {
            return "";
        }

        public IDictionary<string, string> GetParameters()
        {
            return new ShopeeDictionary()
            {
                {"item_id", item_id},
                {"image_url",image_url},
                {"image_position",image_position}
                
            };
        }

        public InsertItemImgResponse GetContent() {
            string url = "https://partner.shopeemobile.com/api/v1/item/img/insert";
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("item_id", item_id);
            parameters.Add("image_url", image_url);
            // The parameter map holds only strings, so the integer position is converted with
            // ToString; for example, 2 is sent as "2".
            parameters.Add("image_position", image_position.ToString());
            string apiResult = PostDateFunc.ApiPostData(url, parameters);
            // An empty reply, or one that contains the text error, returns a response with only
            // Body set and no parsed fields.
            if (string.IsNullOrEmpty(apiResult) || apiResult.Contains("error"))
                return new InsertItemImgResponse() { Body = apiResult };
            try
            {
                InsertItemImgResponse entity = (InsertItemImgResponse)JsonClassDic.JsonStringToEntity(apiResult, typeof(InsertItemImgResponse));
                // A null from the JSON helper yields null, and an exception yields a response with
                // only Body set.
                if (entity == null)
                    return null;
                entity.Body = apiResult;
                return entity;
            }
            catch
            {
                return new InsertItemImgResponse() { Body = apiResult };
            }
        }
    
    }
}

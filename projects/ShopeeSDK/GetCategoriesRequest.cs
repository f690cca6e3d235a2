/*
 * Fetches the item category list from the partner API. GetApiName and an empty parameter set
 * describe the call for a generic caller. GetContent performs the call itself: it posts an empty
 * parameter map to the fixed endpoint through PostDateFunc.ApiPostData, then turns the JSON into
 * GetCategoriesResponse and keeps the raw text in Body.
 */
using ShopeeSDK.Response;
using System.Collections.Generic;
using System.Web;
using System.Net;
using Renrafen.CommonUtil;

namespace ShopeeSDK
{
    /// <summary>
    /// 获取分类请求
    /// </summary>
    public class GetCategoriesRequest : Request.IShopeeRequest<GetCategoriesResponse>
    {
        public string GetApiName()
        {
            return "/api/v1/item/categories/get";
        }

        public IDictionary<string, string> GetParameters()
        {
            var dic = new ShopeeDictionary();
            return dic;
        }

        public string GetApiUrl()
        {
            return "";
        }

        public GetCategoriesResponse GetContent() {
            string url = "https://partner.shopeemobile.com/api/v1/item/categories/get";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Timeout = 2000;
            request.Method = "POST";
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            string apiResult = PostDateFunc.ApiPostData(url, parameters);
            // A null or empty reply skips parsing and yields a response whose Body holds that same
            // value, so the caller still gets an object.
            if (string.IsNullOrEmpty(apiResult))
                return new GetCategoriesResponse() { Body = apiResult };
            try
            {
                GetCategoriesResponse entity = (GetCategoriesResponse)JsonClassDic.JsonStringToEntity(apiResult, typeof(GetCategoriesResponse));
                if (entity == null)
                    return null;
                entity.Body = apiResult;
                return entity;
            }
            catch
            {
                // Any exception from deserialization is swallowed; the caller gets the raw text in
                // Body and no typed fields set.
                return new GetCategoriesResponse() { Body = apiResult };
            }
        }
    }
}

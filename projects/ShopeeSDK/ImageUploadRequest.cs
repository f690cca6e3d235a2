/*
 * Uploads images through the partner image upload endpoint. The images string is sent unchanged as
 * the single images parameter, both in GetParameters and in GetContent. GetContent posts it with
 * PostDateFunc.ApiPostData and maps the JSON reply to ImageUploadResponse, keeping the raw text in
 * Body.
 */
using ShopeeSDK.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;

namespace ShopeeSDK
{
    /// <summary>
    /// 上传图片请求
    /// </summary>
    public class ImageUploadRequest : Request.IShopeeRequest<ImageUploadResponse>
    {
        public string images { set; get; }

        public string GetApiName()
        {
            return "/api/v1/image/upload";
        }

        public IDictionary<string, string> GetParameters() {
            return new ShopeeDictionary() { { "images", images} };
        }

        public string GetApiUrl()
        {
            return "";
        }

        public ImageUploadResponse GetContent()
        {
            string url = "https://partner.shopeemobile.com/api/v1/image/upload";
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            parameters.Add("images", images);
            string apiResult = PostDateFunc.ApiPostData(url, parameters);
            // An empty reply, or one that contains the text error, skips parsing, and the caller
            // gets only Body.
            if (string.IsNullOrEmpty(apiResult) || apiResult.Contains("error"))
                return new ImageUploadResponse() { Body = apiResult };
            try
            {
                ImageUploadResponse entity = (ImageUploadResponse)JsonClassDic.JsonStringToEntity(apiResult, typeof(ImageUploadResponse));
                // A null from the JSON helper returns null; an exception instead returns a
                // response with only Body set.
                if (entity == null)
                    return null;
                entity.Body = apiResult;
                return entity;
            }
            catch
            {
                return new ImageUploadResponse() { Body = apiResult };
            }
        }
    }
}

/*
 * Describes the image-upload call, giving its path, its full URL and one "images" parameter sent
 * as a single string exactly as set. A null or empty value is omitted from the map.
 */
using System.Collections.Generic;
using ShopeeSDK.Response;

namespace ShopeeSDK.Request
{
    public class UploadImgRequest : IShopeeRequest<UploadImgResponse>
    {
        public string images
        {
            get;
            set;
        }

        public string GetApiName()
        {
            return "/api/v1/image/upload";
        }

        public string GetApiUrl()
        {
            return "https://partner.shopeemobile.com/api/v1/image/upload";
        }

        public IDictionary<string, string> GetParameters()
        {
            return new ShopeeDictionary {
                { "images", this.images },
            };
        }
    }
}

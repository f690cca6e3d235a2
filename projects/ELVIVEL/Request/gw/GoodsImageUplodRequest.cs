/*
 * Describes an image upload for a store. Execute recognises this API path and puts poi_id and
 * image_name into the query string as well as the form body, while image travels only in the body
 * as a string value.
 */
using ELVIVEL.Common;
using ELVIVEL.Response.gw;
using System;
using System.Collections.Generic;

namespace ELVIVEL.Request.gw
{
    public class GoodsImageUplodRequest : IMTTHHRequest<GoodsImageUplodResponse>
    {
        /// <summary>
        /// 门店ID
        /// </summary>
        public string PoiId { get; set; }

        /// <summary>
        /// 图片文件（图片最大不能超过30M。支持格式：BMP，JPEG,JPG,PNG,TIFF）
        /// </summary>
        public string Image { get; set; }

        /// <summary>
        /// 图片文件名称（包括图片文件后缀名）
        /// </summary>
        public string ImageName { get; set; }

        public string GetApiName()
        {
            return "/api/v1/gw/goods/imageUpload";
        }

        public string GetOrPost()
        {
            return "POST";
        }

        public IDictionary<String, Object> GetParameters()
        {
            IDictionary<String, Object> parameters = new Dictionary<String, Object>();

            // Execute reads poi_id and image_name from this dictionary by key, so both keys must
            // stay here or the lookup throws.
            parameters.Add("poi_id", PoiId);
            parameters.Add("image", Image);
            parameters.Add("image_name", ImageName);

            return parameters;
        }
    }
}

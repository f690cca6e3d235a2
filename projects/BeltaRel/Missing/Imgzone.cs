// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using BeltaRel.Request;
using BeltaRel.Response.Imgzone;

namespace BeltaRel.Request.Imgzone
{
    /// <summary>
    /// jingdong.imgzone.category.add 接口的请求
    /// </summary>
    public class ImgzoneCategoryAddRequest : JdRequestBase<ImgzoneCategoryAddResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.imgzone.category.add"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// jingdong.imgzone.category.query 接口的请求
    /// </summary>
    public class ImgzoneCategoryQueryRequest : JdRequestBase<ImgzoneCategoryQueryResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.imgzone.category.query"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// jingdong.imgzone.category.update 接口的请求
    /// </summary>
    public class ImgzoneCategoryUpdateRequest : JdRequestBase<ImgzoneCategoryUpdateResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.imgzone.category.update"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// jingdong.imgzone.picture.delete 接口的请求
    /// </summary>
    public class ImgzonePictureDeleteRequest : JdRequestBase<ImgzonePictureDeleteResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.imgzone.picture.delete"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// jingdong.imgzone.picture.isreferenced 接口的请求
    /// </summary>
    public class ImgzonePictureIsreferencedRequest : JdRequestBase<ImgzonePictureIsreferencedResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.imgzone.picture.isreferenced"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// jingdong.imgzone.picture.query 接口的请求
    /// </summary>
    public class ImgzonePictureQueryRequest : JdRequestBase<ImgzonePictureQueryResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.imgzone.picture.query"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// jingdong.imgzone.picture.replace 接口的请求
    /// </summary>
    public class ImgzonePictureReplaceRequest : JdRequestBase<ImgzonePictureReplaceResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.imgzone.picture.replace"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// jingdong.imgzone.picture.update 接口的请求
    /// </summary>
    public class ImgzonePictureUpdateRequest : JdRequestBase<ImgzonePictureUpdateResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.imgzone.picture.update"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// jingdong.imgzone.picture.upload 接口的请求
    /// </summary>
    public class ImgzonePictureUploadRequest : JdRequestBase<ImgzonePictureUploadResponse>
    {
        public byte[] ImageData { get; set; }

        public int PictureCateId { get; set; }

        public string PictureName { get; set; }

        public override string ApiName
        {
            get { return "jingdong.imgzone.picture.upload"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("image_data", this.ImageData);
            paramters.Add("picture_cate_id", this.PictureCateId);
            paramters.Add("picture_name", this.PictureName);
        }
    }

    /// <summary>
    /// jingdong.imgzone.userinfo.query 接口的请求
    /// </summary>
    public class ImgzoneUserinfoQueryRequest : JdRequestBase<ImgzoneUserinfoQueryResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.imgzone.userinfo.query"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }
}

namespace BeltaRel.Response.Imgzone
{
    /// <summary>
    /// ImgzoneCategoryAddResponse 接口的响应
    /// </summary>
    public class ImgzoneCategoryAddResponse : JdResponse
    {
    }

    /// <summary>
    /// ImgzoneCategoryQueryResponse 接口的响应
    /// </summary>
    public class ImgzoneCategoryQueryResponse : JdResponse
    {
        [JsonProperty("cateList")]
        public List<ImgzoneCategory> CateList { get; set; }
    }

    /// <summary>
    /// ImgzoneCategoryUpdateResponse 接口的响应
    /// </summary>
    public class ImgzoneCategoryUpdateResponse : JdResponse
    {
    }

    /// <summary>
    /// ImgzonePictureDeleteResponse 接口的响应
    /// </summary>
    public class ImgzonePictureDeleteResponse : JdResponse
    {
    }

    /// <summary>
    /// ImgzonePictureIsreferencedResponse 接口的响应
    /// </summary>
    public class ImgzonePictureIsreferencedResponse : JdResponse
    {
    }

    /// <summary>
    /// ImgzonePictureQueryResponse 接口的响应
    /// </summary>
    public class ImgzonePictureQueryResponse : JdResponse
    {
    }

    /// <summary>
    /// ImgzonePictureReplaceResponse 接口的响应
    /// </summary>
    public class ImgzonePictureReplaceResponse : JdResponse
    {
    }

    /// <summary>
    /// ImgzonePictureUpdateResponse 接口的响应
    /// </summary>
    public class ImgzonePictureUpdateResponse : JdResponse
    {
    }

    /// <summary>
    /// ImgzonePictureUploadResponse 接口的响应
    /// </summary>
    public class ImgzonePictureUploadResponse : JdResponse
    {
        [JsonProperty("picture_url")]
        public string PictureUrl { get; set; }

        [JsonProperty("desc")]
        public string Desc { get; set; }
    }

    /// <summary>
    /// ImgzoneUserinfoQueryResponse 接口的响应
    /// </summary>
    public class ImgzoneUserinfoQueryResponse : JdResponse
    {
    }

    /// <summary>
    /// 图片空间分类
    /// </summary>
    public class ImgzoneCategory : JdObject
    {
        [JsonProperty("cateId")]
        public long? CateId { get; set; }

        [JsonProperty("cateName")]
        public string CateName { get; set; }

        [JsonProperty("parentCateId")]
        public long? ParentCateId { get; set; }
    }
}

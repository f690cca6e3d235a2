// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using BeltaRel.Request;
using BeltaRel.Response.Category;

namespace BeltaRel.Request.Category
{
    /// <summary>
    /// 360buy.ware.category.attributes.get 接口的请求
    /// </summary>
    public class CategoryAttributeSearchRequest : JdRequestBase<CategoryAttributeSearchResponse>
    {
        public override string ApiName
        {
            get { return "360buy.ware.category.attributes.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// 360buy.ware.category.attribute.values.get 接口的请求
    /// </summary>
    public class CategoryAttributeValueSearchRequest : JdRequestBase<CategoryAttributeValueSearchResponse>
    {
        public string Avs { get; set; }

        public string Fields { get; set; }

        public override string ApiName
        {
            get { return "360buy.ware.category.attribute.values.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("avs", this.Avs);
            paramters.Add("fields", this.Fields);
        }
    }

    /// <summary>
    /// 360buy.warecats.get 接口的请求
    /// </summary>
    public class CategorySearchRequest : JdRequestBase<CategorySearchResponse>
    {
        public string Fields { get; set; }

        public override string ApiName
        {
            get { return "360buy.warecats.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("fields", this.Fields);
        }
    }
}

namespace BeltaRel.Response.Category
{
    /// <summary>
    /// CategoryAttributeSearchResponse 接口的响应
    /// </summary>
    public class CategoryAttributeSearchResponse : JdResponse
    {
    }

    /// <summary>
    /// CategoryAttributeValueSearchResponse 接口的响应
    /// </summary>
    public class CategoryAttributeValueSearchResponse : JdResponse
    {
        [JsonProperty("att_values")]
        public List<BeltaRel.Domain.Ware.AttValue> AttValues { get; set; }

    }

    /// <summary>
    /// CategorySearchResponse 接口的响应
    /// </summary>
    public class CategorySearchResponse : JdResponse
    {
        [JsonProperty("categories")]
        public List<BeltaRel.Domain.Category.Category> Category { get; set; }
    }
}

namespace BeltaRel.Domain.Category
{
    /// <summary>
    /// 类目
    /// </summary>
    public class Category : JdObject
    {
        [JsonProperty("id")]
        public long? Id { get; set; }

        [JsonProperty("fid")]
        public long? Fid { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }
    }
}

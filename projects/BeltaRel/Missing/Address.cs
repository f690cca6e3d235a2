// Request, response and data types of this marketplace client that no part holds, written from what the callers set and read.

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using BeltaRel.Request;
using BeltaRel.Response.Address;

namespace BeltaRel.Request.Address
{
    /// <summary>
    /// jingdong.area.city.get 接口的请求
    /// </summary>
    public class AreaCityGetRequest : JdRequestBase<AreaCityGetResponse>
    {
        public long ParentId { get; set; }

        public override string ApiName
        {
            get { return "jingdong.area.city.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("parent_id", this.ParentId);
        }
    }

    /// <summary>
    /// jingdong.area.county.get 接口的请求
    /// </summary>
    public class AreaCountyGetRequest : JdRequestBase<AreaCountyGetResponse>
    {
        public long ParentId { get; set; }

        public override string ApiName
        {
            get { return "jingdong.area.county.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
            paramters.Add("parent_id", this.ParentId);
        }
    }

    /// <summary>
    /// jingdong.area.ip.query 接口的请求
    /// </summary>
    public class AreaIpQueryRequest : JdRequestBase<AreaIpQueryResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.area.ip.query"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// jingdong.area.province.get 接口的请求
    /// </summary>
    public class AreaProvinceGetRequest : JdRequestBase<AreaProvinceGetResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.area.province.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }

    /// <summary>
    /// jingdong.area.town.get 接口的请求
    /// </summary>
    public class AreaTownGetRequest : JdRequestBase<AreaTownGetResponse>
    {
        public override string ApiName
        {
            get { return "jingdong.area.town.get"; }
        }

        protected override void PrepareParam(IDictionary<string, object> paramters)
        {
        }
    }
}

namespace BeltaRel.Response.Address
{
    /// <summary>
    /// AreaCityGetResponse 接口的响应
    /// </summary>
    public class AreaCityGetResponse : JdResponse
    {
        [JsonProperty("cityAreas")]
        public AreaListBeanVO[] CityAreas { get; set; }
    }

    /// <summary>
    /// AreaCountyGetResponse 接口的响应
    /// </summary>
    public class AreaCountyGetResponse : JdResponse
    {
        [JsonProperty("countyAreas")]
        public AreaListBeanVO[] CountyAreas { get; set; }
    }

    /// <summary>
    /// AreaIpQueryResponse 接口的响应
    /// </summary>
    public class AreaIpQueryResponse : JdResponse
    {
    }

    /// <summary>
    /// AreaProvinceGetResponse 接口的响应
    /// </summary>
    public class AreaProvinceGetResponse : JdResponse
    {
        [JsonProperty("provinceAreas")]
        public AreaListBeanVO[] ProvinceAreas { get; set; }
    }

    /// <summary>
    /// AreaTownGetResponse 接口的响应
    /// </summary>
    public class AreaTownGetResponse : JdResponse
    {
    }

    /// <summary>
    /// 地区：编号与名称
    /// </summary>
    public class AreaListBeanVO : JdObject
    {
        [JsonProperty("id")]
        public long Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using BeltaRel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Web.Script.Serialization;

namespace BeltaRel.Response.Ware
{
    /// <summary>
    /// SearchWare4ValidResponse_Page Data Structure.
    /// </summary>
    [Serializable]
    public class SearchWare4ValidResponse_Page
    {

        /// <summary>
        /// 每页条数
        /// </summary>
        [JsonProperty("pageSize")]
        public Nullable<int> pageSize { get; set; }
   
        /// <summary>
        /// 页码
        /// </summary>
        [JsonProperty("pageNo")]
        public Nullable<int> pageNo { get; set; }
   
        /// <summary>
        /// 结果集总数
        /// </summary>
        [JsonProperty("totalItem")]
        public Nullable<int> totalItem { get; set; }
   
        /// <summary>
        /// 结果集
        /// </summary>
        [JsonProperty("data")]
        public List<Ware4ValidResData> data { get; set; }
   

    }
}

using Newtonsoft.Json;
using System;

namespace jalrero.PelvaRix.DbEntity.ViewEntity
{
    /// <summary>
    /// Marked serializable and given JSON names equal to the property names. Renaming a property in
    /// C# keeps its JSON key unless the attribute changes too.
    /// </summary>
    [Serializable]
    public class InvoiceTmpViewEntity
    {
        /// <summary>
        /// 自动产生
        /// </summary>
        [JsonProperty("Id")]
        public int Id { get; set; }

        /// <summary>
        /// 模板名称
        /// </summary>
        [JsonProperty("Tmpname")]
        public string Tmpname { get; set; }

        /// <summary>
        /// 模板编码
        /// </summary>
        [JsonProperty("Tmpcode")]
        public string Tmpcode { get; set; }

        /// <summary>
        /// 是否系统模板
        /// </summary>
        [JsonProperty("Issystemtmp")]
        public bool Issystemtmp { get; set; }

        /// <summary>
        /// 是否显示
        /// </summary>
        [JsonProperty("Show")]
        public bool Show { get; set; }

        /// <summary>
        /// 基本模板ID
        /// </summary>
        [JsonProperty("Basetmpid")]
        public int Basetmpid { get; set; }

        /// <summary>
        /// 基础模板名
        /// </summary>
        [JsonProperty("Basetmpname")]
        public string Basetmpname { get; set; }

        /// <summary>
        /// 是否有修改
        /// </summary>
        [JsonProperty("Del")]
        public int Del { get; set; }

        /// <summary>
        /// 修改时间
        /// </summary>
        [JsonProperty("Modifytime")]
        public DateTime Modifytime { get; set; }
    }
}

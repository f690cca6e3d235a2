using System;

namespace jalrero.PDDOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// 发票打印单据模板实体
    /// </summary>
    [Serializable]
    public class InvoiceTmpViewEntity
    {
        /// <summary>
        /// 单据模板ID
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Id")]
        public int Id { set; get; }
        /// <summary>
        /// 模板名称
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Tmpname")]
        public string Tmpname { set; get; }
        /// <summary>
        /// 单据模板编码
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Tmpcode")]
        public string Tmpcode { set; get; }
        /// <summary>
        /// 是否系统提供(0:用户定义;1:系统预设;2:系统提供默认单据不可删除)
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Issystemtmp")]
        public Boolean Issystemtmp { set; get; }
        /// <summary>
        /// 是否默认单据(0:不是;1:是)
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Show")]
        public Boolean Show { set; get; }
        /// <summary>
        /// 模板基础ID（指重新命名原来的单据名称生成新的模板）
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Basetmpid")]
        public int Basetmpid { set; get; }
        /// <summary>
        /// 单据基础名称
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Basetmpname")]
        public string Basetmpname { set; get; }
        /// <summary>
        /// 是否删除(0:没被删除;1:已经删除)
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Del")]
        public int Del { set; get; }
        /// <summary>
        /// 最后配置时间
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Modifytime")]
        public DateTime Modifytime { set; get; }
    }
}

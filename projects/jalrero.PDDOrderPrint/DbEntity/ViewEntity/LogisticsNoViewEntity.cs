using System;

namespace jalrero.PDDOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// 云端返回物流公司简易列表
    /// </summary>
    [Serializable]
    public class LogisticsNoViewEntity
    {
        /// <summary>
        /// 记录ID
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Id")]
        public int Id { get; set; }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Modifytime")]
        public DateTime Modifytime { get; set; }
        /// <summary>
        /// 打印机镜像名称
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Printers")]
        public string Printers { get; set; }
        /// <summary>
        /// 物流公司模板（系统）ID
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Logisticstmpid")]
        public int Logisticstmpid { get; set; }
        /// <summary>
        /// 物流公司模板（系统）名称
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Logisticstmpname")]
        public string Logisticstmpname { get; set; }


        /// <summary>
        /// 当前发货物流单号
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Curlogisticsno")]
        public string Curlogisticsno { get; set; }

        /// <summary>
        /// 自动增加发货单号
        /// </summary>
        [Newtonsoft.Json.JsonProperty("Autoadd")]
        public int Autoadd { get; set; }


    }
}

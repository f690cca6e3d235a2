using System;
namespace Renrafen.ToolBox.Business.Service.BaseData
{
    /// <summary>
    /// 基础库表数据下载
    /// </summary>
    public class BaseDataListGetResponse
    {
        /// <summary>
        /// 本次最后更新的时间
        /// </summary>
        public String LastUpdateTime { get; set; }

        /// <summary>
        /// 本次数据接收范围内库表的最大ID值
        /// </summary>
        public int LastUpdateId { get; set; }

        /// <summary>
        /// 本次数据接收时间范围内，后面是否仍然存在需要下载的数据，是否要分页
        /// </summary>
        public Boolean HasNextPage { get; set; }

        /// <summary>
        /// 实际请求的数据，数据内容参考具体库表。一般情况下：数据串会做base64编码，如果传送范围超过一定的行，则会做GZip压缩，暂时这个需要设定一个范围，建议2000行以上的数据量才做压缩
        /// </summary>
        public String BaseData { get; set; }
    }
}

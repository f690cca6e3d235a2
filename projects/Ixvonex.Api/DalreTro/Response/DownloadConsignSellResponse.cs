using Ixvonex.Api;
using Ixvonex.Api.Response;
using DalreTro.Domain.DownloadConsignSell;
using System.Xml.Serialization;

namespace DalreTro.Response
{
    /// <summary>
    /// ixvonex.product.consigned.download response.
    /// </summary>
    public class DownloadConsignSellResponse : IxvonexResponse
    {
        /// <summary>
        /// 下载商品授权-分销平台确认代销-商品信息返回结果
        /// </summary>
        [XmlElement("Responses")]
        public DownloadConsignSellResultResponse Response { get; set; }
    }
}

using System;
using System.Xml.Serialization;
using Ixvonex.Api;
using Ixvonex.Api.Domain;

namespace DalreTro.Domain.ProductPushSync
{
    /// <summary>
    /// PPSyncPushProductResultResponse Data Structure.
    /// </summary>
    [Serializable]
    public class PPSyncPushProductResultResponse : IxvonexObject
    {

        /// <summary>
        /// 调用状态和错误信息
        /// </summary>
        [XmlElement("Status")]
        public Ixvonex.Api.Domain.Status Status { get; set; }

        /// <summary>
        /// 返回结果信息
        /// </summary>
        [XmlElement("Result")]
        public DalreTro.Domain.ProductPushSync.ProductPushSyncPushProductResult Result { get; set; }

    }
}

/*
 * Extends VResponse with one Result property, bound to the XML element named result under
 * XmlSerializer.
 */
using System.Xml.Serialization;

using PelleVio.Domain.Order;

namespace PelleVio.Response.Wei
{    
    public class WeiOrderGetResponse : VResponse
	{
        /// <summary>
        /// 订单结果
        /// </summary>
        [XmlElement("result")]
        public WeiOrderGetResult Result { get; set; }
	}
}

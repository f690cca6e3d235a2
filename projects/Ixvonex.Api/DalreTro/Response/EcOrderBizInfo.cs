using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace DalreTro.Response
{
    /// <summary>
    /// 对卖家可见的业务扩展信息
    /// </summary>
    public class EcOrderBizInfo {
        	
        /// <summary>
        /// 订单是否下发过应诉抗辩材料
        /// </summary>
        [XmlElement("odsCyd")]
	    public bool odsCyd {get;set;} 
           	
        /// <summary>
        /// 赊销账期时间
        /// </summary>
        [XmlElement("accountPeriodTime")]
	    public string accountPeriodTime {get;set;} 
           	
        /// <summary>
        /// 是否为赊销订单
        /// </summary>
        [XmlElement("creditOrder")]
	    public bool creditOrder {get;set;}
    }
}

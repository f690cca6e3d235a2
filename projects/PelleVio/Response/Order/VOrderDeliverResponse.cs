/*
 * Declares nothing beyond VResponse, so only the shared status and body carry data.
 */
using System.Xml.Serialization;

namespace PelleVio.Response.Order
{
	public class VOrderDeliverResponse : VResponse
    {
            //没有自定义的响应模型
	}
}

/*
 * Adds no fields to VResponse; callers read only the shared status and body.
 */
using System.Xml.Serialization;

namespace PelleVio.Response.Image
{
 	public class VImageAddResponse : VResponse
    {
            //没有自定义的响应模型
	}   
}

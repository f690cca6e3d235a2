using System.Xml.Serialization;
using Renrafen.CommonUtil;
using AmazonSDK.Request;
using AmazonSDK.DTO;

namespace AmazonSDK
{
    /// <summary>
    /// 获取提交结果获取结果操作类
    /// </summary>
    public class GetRequestFeedContentBiz
    {
    }
}

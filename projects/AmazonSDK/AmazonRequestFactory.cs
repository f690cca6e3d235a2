#region
using AmazonSDK.DTO;
using AmazonSDK.Request;
#endregion

namespace AmazonSDK
{
    /// <summary>
    /// 类目转换工厂
    /// </summary>
    public class
        AmazonRequestFactory
    {
    }
}

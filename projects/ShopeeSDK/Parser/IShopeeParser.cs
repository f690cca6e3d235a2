/*
 * Declares how a raw reply string is parsed into a typed ShopeeResponse subtype, from either XML
 * or JSON.
 */
using ShopeeSDK.Response;

namespace ShopeeSDK.Parser
{
    /// <summary>
    /// 返回数据解析接口
    /// </summary>
    public interface IShopeeParser
    {
        T ParseToXml<T>(string responseResult) where T : ShopeeResponse;

        T ParseToJson<T>(string responseResult) where T : ShopeeResponse;
    }
}

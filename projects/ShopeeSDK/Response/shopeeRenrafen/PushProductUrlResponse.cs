namespace ShopeeSDK.Response.shopeeRenrafen
{
    /// <summary>
    /// 返回推送站点url的响应类
    /// </summary>
    public class PushProductUrlResponse : ShopeeResponse
    {
    }
}

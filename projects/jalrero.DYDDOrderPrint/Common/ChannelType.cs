// ChannelType: the shop platform that PrintSetView offers for choosing the Douyin shop (抖音店铺) whose e-waybill account the factory orders use;
// no part holds it, written from that caller: the value is the Douyin shop tool's platform (its shops' sysId 50, ShopFunToolEnum.DYXDORDER).
namespace jalrero.DYDDOrderPrint
{
    public enum ChannelType
    {
        DouYinShopHefanTB = 50
    }
}

namespace jalrero.DYDDOrderPrint.Common
{
    /// <summary>
    /// 打单用到的账号平台（ShowJDShop 添加京东快递账号店铺；其 sysId 与其他工具的 AddNewShopBySys(9) 相同）
    /// </summary>
    public enum OrderPrintSysType
    {
        京东快递 = 9
    }
}

// ChannelType: the shop platform that PrintSetView offers for choosing the Douyin shop (抖音店铺) whose e-waybill account the factory orders use;
// no part holds it, written from that caller: the value is the Douyin shop tool's platform (its shops' sysId 50, ShopFunToolEnum.DYXDORDER).
namespace jalrero.DYDDOrderPrint
{
    public enum ChannelType
    {
        DouYinShopHefanTB = 50
    }
}

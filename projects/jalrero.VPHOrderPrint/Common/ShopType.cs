// ShopType: the platform of the shops that the download dialog's 新建网店 adds (no part holds it): Vipshop's system id (sys_sysInfo 19, 唯品会).
namespace jalrero.VPHOrderPrint.Common
{
    public enum ShopType
    {
        VipShop = 19
    }
}

// _ShopTypeEnum: the platforms whose shops the print presenter looks for (its e-waybill recommendation), by their Sys_shop.Sysid as the shell's
// shop set-up saves them; no part holds it, written from that caller.
namespace jalrero.AliC2MOrderPrint.DbEntity
{
    public enum _ShopTypeEnum
    {
        阿里巴巴 = 7,
        拼多多 = 26
    }
}

/*
 * Declares ShopSysIdEnum with Taobao as 1 and Paipai as 2, so the default value 0 names no member.
 */
using Renrafen.CommonUtil;
namespace jalrero.DDDDOrderPrint.DbEntity
{
    public enum ShopSysIdEnum
    {
        Taobao = 1,
        Paipai = 2
    }
}

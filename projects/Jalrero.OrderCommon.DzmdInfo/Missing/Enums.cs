// Enums and getters of the e-waybill module that part 140's files use and no part holds, written from their callers.
namespace Jalrero.OrderCommon.DzmdInfo
{
    /// <summary>
    /// The order tools' platform ids (sysId, as PathGetter and the shell's SysEnum number them) that WaybillCountView names.
    /// </summary>
    public enum SYSSITE
    {
        FREE = 0,
        TAOBAO = 1,
        AMAZON = 5,
        ALI1688 = 7,
        JD = 9,
        YHD = 10,
        SUNING = 12,
        DDIdx = 13,
        MLS = 15,
        WX = 18,
        VIP = 19,
        PELBETEC = 20,
        ZZ = 21,
        GARRERIX = 22,
        PDD = 26,
        WEIMOB = 28,
        FCC = 31,
        MENG = 32
    }

    /// <summary>
    /// Outside systems that share the courier-tracking push (KdnWaybillCodeGetPresenter keeps a copy of each number for them).
    /// No order tool of this program has such an id, so they take ids that no platform uses.
    /// </summary>
    public enum ExpSysSource
    {
        SHAOYANG = -10,
        STONE = -11
    }
}

namespace Jalrero.OrderCommon.DzmdInfo.Common.Enum
{
    /// <summary>
    /// Courier ids, codes and names for the e-waybill module: the shared getter's mapping, as PddLogisticsCompanyGetter here
    /// forwards to its shared one.
    /// </summary>
    public class LogisticsCompanyGetter : Jalrero.OrderCommon.Common.DbEntity.Enum.LogisticsCompanyGetter
    {
    }
}

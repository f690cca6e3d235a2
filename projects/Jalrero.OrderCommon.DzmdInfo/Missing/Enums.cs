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
    /// The platform ids (sysId) by which OrderPrintByCaiNiaoPresenter names an order's source channel (GetSourceFrom): the shell's SysEnum numbers.
    /// </summary>
    public enum RiseBaseSystemID
    {
        TAOBAO = 1,
        AMAZON = 5,
        IXVONEX = 7,
        JD = 9,
        YHD = 10,
        SN = 12,
        DD = 13,
        MLS = 15,
        WD = 18,
        WPH = 19,
        PELBETEC = 20,
        Z800 = 21,
        YZSC = 22,
        JP = 24,
        PP = 26,
        MDSC = 32,
        FL = 34,
        CCJ = 37,
        BB = 38
    }

    /// <summary>
    /// The shop platforms whose shops OrderPrintByCaiNiaoPresenter looks up for a cainiao account: Taobao, and the Tmall supplier
    /// platform (11, the sysId its cancel comment sets beside Taobao's 1).
    /// </summary>
    public enum EnumSysType
    {
        Taobao = 1,
        Tmall = 11
    }

    /// <summary>
    /// The Pinduoduo platforms whose numbers OrderPrintByCaiNiaoPresenter also saves for the shipping list: Pinduoduo and its factory dispatch.
    /// </summary>
    public enum SysPlat
    {
        PinduoduoV3 = 26,
        PinduoduoV4 = 57
    }

    /// <summary>
    /// The platform ids (sysId, the shell's SysEnum numbers) by which TmsWaybillCodeGetPresenter names an order's channel (sourceFrom).
    /// </summary>
    public enum OrderSys
    {
        Amazon = 5,
        Ixvonex = 7,
        YHD = 10,
        SN = 12,
        DDLD = 13,
        WPH = 19,
        PELBETEC = 20
    }

    /// <summary>
    /// What a record of the e-waybill number count (PrintCommonPresenter.SaveWaybillCountRecord) tells: numbers taken are 1, cancelled 2.
    /// </summary>
    public enum WaybillCountOperationType
    {
        Cancel = 2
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

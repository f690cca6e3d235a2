// WaybillCountEnums: no part of this tool holds it; written after the Taobao order tool's WaybillCountEnums (projects/jalrero.OrderPrint/Common/WaybillCountEnums.cs), in this tool's namespace.
// The values of a waybill-number record (Bill_waybillCount) and of its counting switch that OrdersPrintPresenter writes; no part holds these enums.
// The counting switch is kept per platform id (CaiNiaoCount/<sysId>IsOpenCount, as the order modules read it), this tool's being 淘宝 (1).
namespace jalrero.AliC2MOrderPrint.Common
{
    /// <summary>
    /// 记录的平台
    /// </summary>
    public enum SysType
    {
        jalrero = 1
    }

    /// <summary>
    /// 记录的操作类型
    /// </summary>
    public enum OperationType
    {
        /// <summary>
        /// 已申请运单号
        /// </summary>
        AlreadySendMail = 1
    }

    /// <summary>
    /// 计数开关所属的打印数据
    /// </summary>
    public enum PrintDataType
    {
        CaiNiao = 1
    }
}

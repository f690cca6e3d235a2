// The numbers the print presenter (OrdersPrintPresenter.3/.4/.8/.11) names and no part holds: the e-waybill source it reports to
// Pinduoduo's waybill-type report (pdd.open.waybill.type.report, beside the 99 of the other prints), the platforms (sys_sysInfo ids of
// toolboxdata.sql) whose shops it looks for, and the operation type of a cancelled e-waybill number record (as the order module's
// WaybillCountOperationType).
namespace jalrero.PDDOrderPrint.DbEntity
{
    /// <summary>
    /// 电子面单来源（报备接口的面单类型）
    /// </summary>
    public static class DzmdRequestSource
    {
        /// <summary>
        /// 菜鸟电子面单
        /// </summary>
        public const int CaiNiao = 1;
    }

    /// <summary>
    /// 网店所属平台（Sys_shop.Sysid）
    /// </summary>
    public enum sys
    {
        Pdd = 26,
        PddDouyin = 50
    }

    public enum Sys_E
    {
        淘宝 = 1
    }

    /// <summary>
    /// 电子面单单号记录的操作类型
    /// </summary>
    public enum E_OperationType
    {
        Cancel = 2
    }
}

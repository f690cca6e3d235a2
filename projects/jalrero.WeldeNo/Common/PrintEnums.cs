// The platform and flag values that the print presenter (part 215) and ShipTmpAndLogisticNoView (part 131) name; no part holds them. The
// platform ids are those of sys_sysInfo (toolboxdata.sql: 9 京东, 50 抖音小店).
namespace jalrero.WeldeNo.Common
{
    /// <summary>订单所属平台（FilterDYData 过滤抖音导入的订单）</summary>
    public enum SyPlatform
    {
        Douyin = 50
    }

    /// <summary>平台（京东快递模板列出京东店铺）</summary>
    public enum PlatformEnum
    {
        京东商城 = 9
    }

    /// <summary>是否标记（拆单记录的 IsSinglePrinted 等 0/1 字段）</summary>
    public enum StatusBoolen
    {
        False = 0,
        True = 1
    }
}

// SysTypeE: the platform (sys_sysInfo id) whose shops ShipTmpAndLogisticNoView offers as the account of a 京东快递 template; no part holds it (the Taobao tool's copy, projects/jalrero.OrderPrint/DbEntity).
namespace jalrero.OrderSaleQuery.DbEntity.Enum
{
    public enum SysTypeE
    {
        /// <summary>
        /// 京东（京东快递的电子面单由京东网店的账号取号）
        /// </summary>
        企业平台 = 9
    }
}

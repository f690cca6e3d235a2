// SysTypeE: no part of this tool holds it; written after the Taobao order tool's SysTypeE (projects/jalrero.OrderPrint/DbEntity/SysTypeE.cs), in this tool's namespace.
// SysTypeE: the platform (sys_sysInfo id) whose shops ShipTmpAndLogisticNoView offers as the account of a 京东快递 template; no part holds it.
namespace jalrero.AliC2MOrderPrint.DbEntity.Enum
{
    public enum SysTypeE
    {
        /// <summary>
        /// 京东（京东快递的电子面单由京东网店的账号取号）
        /// </summary>
        企业平台 = 9
    }
}

/*
 * Declares the vender type codes. SOPL is 5, so POP, SOP_SC and SOP_DZ implicitly take 6, 7 and 8.
 */
using System;

namespace jalrero.JdOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 商品类型
    /// </summary>
    public enum VenderTypeEnum
    {
        SOP = 0,
        FBP = 1,
        LBP = 2,
        SOPL = 5,
        POP, SOP_SC, SOP_DZ,
        京东自营 = 10, 商家自营 = 11, pop = 12 //发货窗口按网店类型检查包裹数的名称
    }
}

using System;

namespace jalrero.SelveFenOrderPrint.DbEntity.Enum
{
    public enum VenderTypeEnum
    {
        /// <summary>
        /// 代销商家
        /// </summary>
        SOP=0,  
        /// <summary>
        /// 第三方卖家
        /// </summary>
        FBP=1,
        /// <summary>
        ///  LOP类型
        /// </summary>
        LBP=2,
        /// <summary>
        ///  自营
        /// </summary>
        SOPL=5
    }
}

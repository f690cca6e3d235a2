using System;

namespace jalrero.SelveFenOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 备注颜色
    /// </summary>
    public enum RemarkColorEnum
    {
        /// <summary>
        /// 没有颜色
        /// </summary>
        None=-1,
        /// <summary>
        /// 灰
        /// </summary>
        Gray=0,
        /// <summary>
        /// 红
        /// </summary>
        Red=1,
        /// <summary>
        /// 黄
        /// </summary>
        Yellow=2,
        /// <summary>
        /// 绿
        /// </summary>
        Green=3,
        /// <summary>
        /// 蓝
        /// </summary>
        Blue=4,
        /// <summary>
        ///  紫
        /// </summary>
        Purple=5
    }
}

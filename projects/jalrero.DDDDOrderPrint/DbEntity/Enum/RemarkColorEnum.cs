using jalrero.DDDDOrderPrint.DbEntity;
using System;

namespace jalrero.DDDDOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 备注颜色对应的值
    /// </summary>
    public enum RemarkColorEnum
    {
        /// <summary>
        /// None is -1, meaning no flag, so that Gray can keep 0. Values 0 to 5 follow the colour
        /// order below; renumbering changes which flag a stored value shows.
        /// </summary>
        None=-1,
        /// <summary>
        /// 灰色
        /// </summary>
        Gray=0,
        /// <summary>
        /// 红色
        /// </summary>
        Red=1,
        /// <summary>
        /// 黄色
        /// </summary>
        Yellow=2,
        /// <summary>
        /// 绿色
        /// </summary>
        Green=3,
        /// <summary>
        /// 蓝色
        /// </summary>
        Blue=4,
        /// <summary>
        /// 紫色
        /// </summary>
        Purple=5,
    }
}

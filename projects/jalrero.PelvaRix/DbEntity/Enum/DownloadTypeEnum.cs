using System;

namespace jalrero.PelvaRix.DbEntity.Enum
{
    /// <summary>
    /// 订单下载方式枚举  创建  更新
    /// </summary>
    public enum DownloadTypeEnum
    {
        /// <summary>
        /// Values stored as ints; matches the CreateOrUpdate flag in OrderConditionEntity.
        /// </summary>
        Create = 0,
        Update = 1
    }
}

using System;

namespace jalrero.YZOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 下载操作类型
    /// </summary>
    public enum DownloadTypeEnum {

        #region 直接生成
        /// <summary>
        /// 创建下载（机打小票用）
        /// </summary>
        Create = 0,
        /// <summary>
        /// 更新下载
        /// </summary>
        Update = 1,
        CreateTime = Create,

        #endregion 直接生成
    }
}

using System;

namespace jalrero.SelveFenOrderPrint.DbEntity.Enum
{
    public enum DownloadTypeEnum
    {
        /// <summary>
        /// 下载新单
        /// </summary>
        Create=0,
        /// <summary>
        /// 下载订单更新
        /// </summary>
        Update=1
    }
}

using System;

namespace jalrero.YZOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 下载订单接口来源
    /// </summary>
    public enum DownloadOrderSysTypeEnum {

        #region 自动生成常量

        /// <summary>
        /// 有赞订单详情接口下载的订单
        /// </summary>
        DownloadOfYZOrderDetailService = 0,

        #endregion 自动生成常量
    }
}

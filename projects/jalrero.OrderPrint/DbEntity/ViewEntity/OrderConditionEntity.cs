using System;
using jalrero.OrderPrint.DbEntity;

namespace jalrero.OrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// 下载订单条件类
    /// </summary>
    public class OrderConditionEntity
    {
        /// <summary>
        /// 店铺id
        /// </summary>
        public int ShopId
        {
            get;
            set;
        }

        /// <summary>
        /// 所属平台
        /// </summary>
        public int SysId
        {
            // Compared against ShopSysIdEnum, where Taobao is 1 and Paipai is 2.
            get;
            set;
        }
        /// <summary>
        /// 状态
        /// </summary>
        public string State
        {
            get;
            set;
        }
        /// <summary>
        /// 下载类型
        /// </summary>
        public string CreateOrUpdate
        {
            // Held as a string, not as a DownloadTypeEnum, so callers must agree on its text form.
            get;
            set;
        }
        /// <summary>
        /// 下载开始时间
        /// </summary>
        public DateTime StartTime
        {
            get;
            set;
        }
        /// <summary>
        /// 下载结束时间
        /// </summary>
        public DateTime EndTime
        {
            get;
            set;
        }
        /// <summary>
        /// 订单编码
        /// </summary>
        public string OrderCodes
        {
            // Used together with IsSearchByCode, which switches the download from the time range
            // to these codes.
            get;
            set;
        }
        /// <summary>
        /// 是否按订单编号下载
        /// </summary>
        public bool IsSearchByCode
        {
            get;
            set;
        }
        /// <summary>
        /// 是否自动覆盖相应的属性
        /// </summary>
        public bool IsCoverProperty
        {
            get;
            set;
        }
        /// <summary>
        /// 是否自动分拣
        /// </summary>
        public bool IsSortProperty
        {
            get;
            set;
        }
        /// <summary>
        /// 是否推送的订单
        /// </summary>
        public bool IsPush
        {
            get;
            set;
        }

        /// <summary>
        /// Separate from State, which holds the download state.
        /// </summary>
        public string SelectState
        {
            get;
            set;
        }

        /// <summary>
        /// 冗余字段，用于服务端返回错误详细信息
        /// </summary>
        public string cobDateTime
        {
            get;
            set;
        }
    }
}

namespace jalrero.OrderPrint.DbEntity
{
    /// <summary>
    /// Platform ids start at 1, unlike DownloadOrderSysTypeEnum, which starts at 0 for the same two
    /// platforms; the two must not be cast into each other.
    /// </summary>
    public enum ShopSysIdEnum
    {
        /// <summary>
        /// 淘宝
        /// </summary>
        Taobao = 1,
        /// <summary>
        /// 拍拍
        /// </summary>
        Paipai = 2
    }
}

// OrderConditionEntity: the BB tool's own copy (after the Juanpi tool's) of the order tools' OrderConditionEntity (no BB part holds it), with the members the BB files use.
using System;

namespace jalrero.BBOrderPrint.DbEntity.ViewEntity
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
        /// 冗余字段，用于服务端返回错误详细信息
        /// </summary>
        public string cobDateTime
        {
            get;
            set;
        }
    }
}


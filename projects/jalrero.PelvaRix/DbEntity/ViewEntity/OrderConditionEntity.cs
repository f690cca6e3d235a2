namespace jalrero.PelvaRix.DbEntity.ViewEntity
{
    using System;

    /// <summary>
    /// 订单查询实体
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
        /// 店铺系统类型
        /// </summary>
        public int SysId
        {
            get;
            set;
        }

        /// <summary>
        /// 订单状态
        /// </summary>
        public string State
        {
            get;
            set;
        }

        /// <summary>
        /// 旧订单状态
        /// </summary>
        public string OldState
        {
            // Holds the state the order had before this fetch, so the caller can compare it with
            // State.
            get;
            set;
        }

        /// <summary>
        /// 是创建订单还是更新订单的标识
        /// </summary>
        public string CreateOrUpdate
        {
            // Plain string flag; the values it takes are set by the caller and are not checked
            // here.
            get;
            set;
        }

        /// <summary>
        /// 点击搜索时的获取订单时间   开始时间
        /// </summary>
        public DateTime StartTime
        {
            get;
            set;
        }

        /// <summary>
        /// 点击搜索时的获取订单时间   结束时间
        /// </summary>
        public DateTime EndTime
        {
            get;
            set;
        }

        /// <summary>
        /// 等待获取的订单编号
        /// </summary>
        public string OrderCodes
        {
            // Only used when IsSearchByCode is true; the separator between several codes is set by
            // the caller.
            get;
            set;
        }

        /// <summary>
        /// 是否按照订单编号获取订单信息
        /// </summary>
        public bool IsSearchByCode
        {
            // When true, the search goes by OrderCodes rather than by the StartTime and EndTime
            // window.
            get;
            set;
        }

        /// <summary>
        /// 是否更新收货人信息  为了解决由于淘宝api设计造成的默认不返回收货人信息的问题
        /// </summary>
        public bool IsCoverProperty
        {
            // When set, receiver fields from the fetched data overwrite the stored ones, because
            // by default the shop API does not return them.
            get;
            set;
        }
    }
}

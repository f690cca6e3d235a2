using System.Collections;


namespace jalrero.BBOrderPrint.DbEntity
{
    /// <summary>
    /// 快递鸟查看物流轨迹的视图类
    /// </summary>
    public class PackageDeliveryInfo
    {
        /// <summary>
        /// Public lowercase fields whose names follow the tracking response keys; renaming one
        /// stops it being filled from that key.
        /// </summary>
        public string message;
        public string nu;           // 运单编号 
        public int ischeck;        // 是否签收标记 0未签收 1已签收
        public string com;    // 快递公司编号
        public string updatetime;   // 最新查询结果更新时间 
        public int status;      // 快递单当前状态 0普通可查 1不可查 
        public string condition; // 快递单诊断信息
        public int state;       // 快单递当前签收状态
        /// <summary>
        /// data is an untyped ArrayList, so each entry must be cast or converted to DeliveryDetails
        /// by the caller.
        /// </summary>
        public ArrayList data; // 物流详情 
    }

    /// <summary>
    /// 快递轨迹详情
    /// </summary>
    public class DeliveryDetails
    {
        /// <summary>
        /// time is kept as the raw string in the form shown, e.g. 2012-08-12 08:08:08, and is not
        /// parsed here.
        /// </summary>
        public string time;  // 时间 2012-08-12 08:08:08 
        public string context;// 描述 
        public string ftime;// 格式化时间 
    }


}

using System.Collections;

namespace jalrero.AmazonOrderPrint.DbEntity
{
    /// <summary>
    /// 快递信息对象类
    /// </summary>
    public class PackageDeliveryInfo
    {
        /// <summary>
        /// 查询结果信息
        /// </summary>
        public string message;
        /// <summary>
        /// 快递单号
        /// </summary>
        public string nu;
        /// <summary>
        /// 物流状态 1表示已签收
        /// </summary>
        public int ischeck;
        /// <summary>
        /// 快递公司编码
        /// </summary>
        public string com;
        /// <summary>
        /// 更新时间
        /// </summary>
        public string updatetime;
        /// <summary>
        /// 物流状态 1：在途，2：揽件，3：疑难，4：签收，5：退签，6：转单
        /// </summary>
        public int status;
        /// <summary>
        /// 快递网络接口返回的错误代码
        /// </summary>
        public string condition;
        /// <summary>
        /// 快递网络接口返回的状态值；700：免费用户达到当日查询上限；701：拒绝订阅的快递公司；
        /// 702：参数有误（单号或者快递公司）；703：快递公司不支持订阅功能；
        /// </summary>
        public int state;
        /// <summary>
        /// 记录集，只返回最近几天的数据集
        /// </summary>
        public ArrayList data;
    }
}

/*
 * Groups the orders to send with a map from a string key to a package count.
 */
using System.Collections.Generic;


namespace jalrero.JdOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// 发货的准备数据的实体
    /// 包括：
    /// 1 订单列表
    /// 2 对应的系统ID
    /// </summary>

    public class SendItemConditionViewEntity
    {
        public IList<Bill_order> listOrder { get; set; }

        public IDictionary<string, int> dicOrderIdAndPackageCount {get;set;}

    }
}

using System.Collections.Generic;

namespace jalrero.BBOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// 数据库 动态列 及 具体数据 实体
    /// </summary>
    public class OrderGridColumnAndDataEntity
    {
        /// <summary>
        /// The grid column list, the column definitions and the order rows are kept together so the
        /// grid can be built and filled from one object.
        /// </summary>
        public IList<Bill_gridColumn> billGridColumnList { get; set; }
        public IList<Bill_column> billColumnList { get; set; }
        public IList<Bill_order> billOrderList { get; set; }

        /// <summary>
        /// 是否合并
        /// </summary>
        public bool Unite {get;set;}

        /// <summary>
        /// 是否合并
        /// </summary>
        public Dictionary<string,string> dicUnite { get; set; }
    }
}

// OrderGridColumnAndDataEntity of the purchase order tool: copied from projects/jalrero.OrderPrint/DbEntity/ViewEntity/OrderGridColumnAndDataEntity.cs (the same class of another order tool) and fitted to this tool.
using System.Collections.Generic;

namespace jalrero.CaiGouDan.DbEntity.ViewEntity
{
    /// <summary>
    /// Bundle for the order grid: column definitions, order rows, and the merge data used when
    /// Unite is true.
    /// </summary>
    public class OrderGridColumnAndDataEntity
    {
        public IList<Bill_gridColumn> billGridColumnList { get; set; }

        public IList<Bill_column> billColumnList { get; set; }

        public IList<Bill_order> billOrderList { get; set; }

        public Dictionary<string, string> dicUnite { get; set; }
        /// <summary>
        /// 是否合并单子
        /// </summary>
        public bool Unite { get; set; }
    }
}

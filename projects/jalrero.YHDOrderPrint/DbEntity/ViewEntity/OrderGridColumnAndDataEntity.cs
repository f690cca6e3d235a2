// OrderGridColumnAndDataEntity: the 1号店 tool's own copy of the order tools' OrderGridColumnAndDataEntity (no 1号店 part holds it), with the members the 1号店 files use.
using System.Collections.Generic;

namespace jalrero.YHDOrderPrint.DbEntity.ViewEntity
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

namespace jalrero.PelvaRix.DbEntity.ViewEntity
{
    using System.Collections.Generic;

    /// <summary>
    /// 订单列表视图类
    /// </summary>
    public class OrderGridColumnAndDataEntity
    {
        /// <summary>
        /// 列表显示的列信息
        /// </summary>
        public IList<Bill_gridColumn> billGridColumnList
        {
            get;
            set;
        }

        /// <summary>
        /// 列信息
        /// </summary>
        public IList<Bill_column> billColumnList
        {
            // Every column definition; billGridColumnList holds only the columns shown in the
            // grid.
            get;
            set;
        }

        /// <summary>
        /// 订单信息
        /// </summary>
        public IList<Bill_order> billOrderList
        {
            // Rows to show; each row is read through the columns in billGridColumnList.
            get;
            set;
        }

        /// <summary>
        /// 是否合并
        /// </summary>
        public bool Unite { get; set; }

        /// <summary>
        /// 合并的订单的标识
        /// </summary>
        public Dictionary<string, string> dicUnite { get; set; }
    }
}

/*
 * Groups grid columns, column settings and order rows with a Unite flag and a string dictionary.
 * The constructor leaves every list and the dictionary null.
 */
using System.Collections.Generic;

namespace jalrero.YZOrderPrint.DbEntity.ViewEntity
{
    public class OrderGridColumnAndDataEntity
    {        
        public IList<Bill_gridColumn> billGridColumnList { get; set; }
        public IList<Bill_column> billColumnList { get; set; }
        public IList<Bill_order> billOrderList { get; set; }
        public bool Unite { get; set; }
        public Dictionary<string, string> dicUnite { get; set; }

        public OrderGridColumnAndDataEntity()
        {

        }
    }
}

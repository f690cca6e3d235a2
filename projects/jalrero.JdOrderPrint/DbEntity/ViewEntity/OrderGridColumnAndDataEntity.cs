/*
 * Bundles grid column settings, column definitions and orders for one grid load, together with the
 * Unite flag and the dicUnite map.
 */
using System.Collections.Generic;

namespace jalrero.JdOrderPrint.DbEntity.ViewEntity
{
    public class OrderGridColumnAndDataEntity
    {
        public IList<Bill_gridColumn> billGridColumnList { get; set; }
        public IList<Bill_column> billColumnList { get; set; }
        public IList<Bill_order> billOrderList { get; set; }
        public bool Unite { get; set; }
        public Dictionary<string, string> dicUnite { get; set; }
    }
}

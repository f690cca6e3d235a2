/*
 * Bundles grid column definitions, column data and orders into one object, along with a Unite flag
 * and a string dictionary dicUnite, so all of them can be passed together.
 */
using System.Collections.Generic;

namespace jalrero.SelveFenOrderPrint.DbEntity.ViewEntity
{
    public class OrderGridColumnAndDataEntity
    {
        public IList<Bill_gridColumn> billGridColumnList
        {
            get;
            set;
        }

        public IList<Bill_column> billColumnList
        {
            get;
            set;
        }

        public IList<Bill_order> billOrderList
        {
            get;
            set;
        }

        public bool Unite
        {
            get;
            set;
        }

        public Dictionary<string, string> dicUnite
        {
            get;
            set;
        }
    }
}

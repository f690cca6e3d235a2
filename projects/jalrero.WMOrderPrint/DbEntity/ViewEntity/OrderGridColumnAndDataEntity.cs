/*
 * Bundles grid column definitions, a column list, order rows, a Unite flag and a string
 * dictionary, so a caller gets them back in one object.
 */
using System.Collections.Generic;

namespace jalrero.WMOrderPrint.DbEntity.ViewEntity
{
	public class OrderGridColumnAndDataEntity
	{
		public IList<Bill_gridColumn> billGridColumnList { get; set; }

        public IList<Bill_column> billColumnList { get; set; }

		public IList<Bill_order> billOrderList { get; set; }

		public bool  Unite { get; set; }

		public Dictionary<string, string> dicUnite { get; set; }
	}
}

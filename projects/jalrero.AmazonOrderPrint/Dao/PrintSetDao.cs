using Renrafen.ToolBox.AQD;
using Renrafen.ToolBox.Winform;
using Renrafen.ToolBox.SzShopAPI;
using jalrero.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.Common.Exceptions;

namespace jalrero.AmazonOrderPrint.Dao
{
	public class PrintSetDao : CommonBaseDao, IPrintSetDao
	{
		public Bill_printSet GetPrintSet()
		{
			// Settings are kept as a single row. The always-true filter returns the first row, or
			// null if none exists.
			return Session.GetFristEntityByWhere<Bill_printSet>("1=1");
		}

		public void SavePrintSet(Bill_printSet entity)
		{
			// Inserts when there is no matching key, otherwise updates.
			Session.InsertOrUpdateByKey(entity);
		}
	}
}

// PrintSetDao: no part of this tool holds it; written after the Amazon tool's PrintSetDao (part 003), the tool its files follow.
using jalrero.Common;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IDao;

namespace jalrero.TalvoVia.Dao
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

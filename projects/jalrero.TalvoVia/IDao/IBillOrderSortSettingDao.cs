// IBillOrderSortSettingDao: the dao interface its Amazon callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no Amazon part holds it (its implementations are in part 003).
using jalrero.TalvoVia.Common;
using jalrero.TalvoVia.DbEntity;
using Renrafen.DataUtil;
using System.Collections.Generic;

namespace jalrero.TalvoVia.IDao
{
    public interface IBillOrderSortSettingDao
    {
        IList<Bill_column> GetAllColumn();
        Bill_column GetColumnByColumnCode(string code);
    }
}

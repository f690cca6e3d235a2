// IBillOrderSortSettingDao: the dao interface its callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no part of this tool holds it (the Amazon tool's implementations, which this tool's follow, are in part 003).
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

// IBatchDeleteOrderDao: the dao interface its Amazon callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no Amazon part holds it (its implementations are in part 003).
using System;
using Renrafen.CommonUtil;
using jalrero.TalvoVia.Common;
using jalrero.TalvoVia.DbEntity;
using System.Collections.Generic;

namespace jalrero.TalvoVia.IDao
{
    public interface IBatchDeleteOrderDao
    {
        void Delete(IList<int> orderCodeId);
    }
}

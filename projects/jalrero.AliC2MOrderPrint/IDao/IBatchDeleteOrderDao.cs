// IBatchDeleteOrderDao: no part of this tool holds it; written after the 1688 order tool's IBatchDeleteOrderDao (projects/jalrero.IxvonexOrderPrint/IDao/IBatchDeleteOrderDao.cs), in this tool's namespace.
// IBatchDeleteOrderDao: written from its implementer BatchDeleteOrderDao (its public members).
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IBatchDeleteOrderDao
    {
        void Delete(System.Collections.Generic.IList<int> orderCodeId);
    }
}

// IBatchDeleteOrderDao: written from its implementer BatchDeleteOrderDao (its public members).
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;

namespace jalrero.IxvonexOrderPrint.IDao
{
    public interface IBatchDeleteOrderDao
    {
        void Delete(System.Collections.Generic.IList<int> orderCodeId);
    }
}

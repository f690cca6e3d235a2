// IBatchDeleteOrderDao: the interface of BatchDeleteOrderDao (projects/jalrero.YHDOrderPrint/Dao/BatchDeleteOrderDao.cs), written from that implementer; no part holds it.
using System.Data;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.IO;
using System;
using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.IDao;

namespace jalrero.YHDOrderPrint.IDao
{
    public interface IBatchDeleteOrderDao
    {
        void Delete(IList<int> orderCodeId);
    }
}

// IBatchDeleteOrderDao: the interface of BatchDeleteOrderDao (projects/jalrero.SnOrderPrint/Dao/BatchDeleteOrderDao.cs), written from that implementer; no part holds it.
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using System.Collections.Generic;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.IDao
{
    public interface IBatchDeleteOrderDao
    {
        void Delete(IList<int> orderCodeId);
    }
}

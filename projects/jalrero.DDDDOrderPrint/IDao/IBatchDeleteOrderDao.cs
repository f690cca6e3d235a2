// IBatchDeleteOrderDao: the dao interface of BatchDeleteOrderDao, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;

namespace jalrero.DDDDOrderPrint.IDao
{
    public interface IBatchDeleteOrderDao
    {
        void Delete(IList<int> orderCodeId);
    }
}

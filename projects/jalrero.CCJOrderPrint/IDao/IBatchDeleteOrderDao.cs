// IBatchDeleteOrderDao.cs: this tool's copy of the Kuaishou tool's file of the same name (projects/jalrero.KSOrderPrint/IDao), for the Chuchujie tool (no part of this tool holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;

namespace jalrero.CCJOrderPrint.IDao
{
    public interface IBatchDeleteOrderDao
    {
        void Delete(IList<int> orderCodeId);
    }
}

// IBackUpOrderDataDao: no part of this tool holds it; written after the Meituan order tool's IBackUpOrderDataDao (projects/jalrero.MTOrderPrint/IDao/IBackUpOrderDataDao.cs), in this tool's namespace.
// IBackUpOrderDataDao: the interface of BackUpOrderDataDao, written from it and its callers (no part holds it).
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity.Enum;
using jalrero.AliC2MOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Data;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IBackUpOrderDataDao
    {
        int GetBackUpOrderDataTotalCount(string outTime);
        DataTable GetBackUpOrderData(string outTime, int pageNum, int pageSize);
        DataTable GetExportOrderTable(IList<Bill_order> orderList);
        void DeleteOrders(string outTime, int pageNum, int pageSize);
    }
}

// IBackUpOrderDataDao: the interface of BackUpOrderDataDao, written from it and its callers (no part holds it).
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity.Enum;
using jalrero.DDDDOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Data;

namespace jalrero.DDDDOrderPrint.IDao
{
    public interface IBackUpOrderDataDao
    {
        int GetBackUpOrderDataTotalCount(string outTime);
        DataTable GetBackUpOrderData(string outTime, int pageNum, int pageSize);
        DataTable GetExportOrderTable(IList<Bill_order> orderList);
        void DeleteOrders(string outTime, int pageNum, int pageSize);
    }
}

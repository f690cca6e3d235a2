// IBackUpOrderDataDao: the interface of BackUpOrderDataDao (projects/jalrero.SnOrderPrint/Dao/BackUpOrderDataDao.cs), written from that implementer; no part holds it.
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.SnOrderPrint.DbEntity.Enum;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.IDao
{
    public interface IBackUpOrderDataDao
    {
        int GetBackUpOrderDataTotalCount(string outTime);
        DataTable GetBackUpOrderData(string outTime, int pageNum, int pageSize);
        DataTable GetExportOrderTable(IList<Bill_order> orderList);
        void DeleteOrders(string outTime, int pageNum, int pageSize);
    }
}

// IBatchDeleteOrderListDao: the dao interface that this tool's services call (no part holds it, nor its implementer); the same members as the Mengtui order tool's IBatchDeleteOrderListDao.
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;

namespace jalrero.SelveFenOrderPrint.IDao
{
    public interface IBatchDeleteOrderListDao
    {
        IList<Bill_order> GetOrderList(string time, int shopid);
        int GetOrderListCount(string time, int shopid);
        void DeleteOrder(Bill_order order);
    }
}

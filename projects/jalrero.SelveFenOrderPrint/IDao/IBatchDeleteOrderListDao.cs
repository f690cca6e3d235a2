// IBatchDeleteOrderListDao: the dao interface that this tool's services call (no part holds it, nor its implementer); the members of the Mengtui order tool's IBatchDeleteOrderListDao that they call.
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
        void DeleteOrder(Bill_order order);
    }
}

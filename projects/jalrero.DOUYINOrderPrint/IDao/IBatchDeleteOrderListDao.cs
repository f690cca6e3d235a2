// IBatchDeleteOrderListDao: the dao interface of BatchDeleteOrderListDao, written from it (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox;
using System.Collections.Generic;
using System.IO;
using System;
using jalrero.Common;
using jalrero.DOUYINOrderPrint.Dao;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IDao;

namespace jalrero.DOUYINOrderPrint.IDao
{
    public interface IBatchDeleteOrderListDao
    {
        IList<Bill_order> GetOrderList(string time, int shopid);
        int GetOrderListCount(string time, int shopid);
        void DeleteOrder(Bill_order order);
    }
}

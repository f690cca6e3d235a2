// IBatchSendItemDao: the dao interface of BatchSendItemDao, written from it (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.DataUtil.DataEngine;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Text;
using System;
using jalrero.DYDDOrderPrint.Dao;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IDao;

namespace jalrero.DYDDOrderPrint.IDao
{
    public interface IBatchSendItemDao
    {
        IList<Bill_order> GetBillOrder(IList<int> listOrderId);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void UpdateOrder(Bill_order order);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        string GetLogisticNo(string orderCode,string logisticsNo);
        string GetSpilitOrderCode(string orderCode);
        IList<Bill_orderProduct> GetChlidOrderCode(string orderCode);
        IList<Bill_order> GetOrderList(string orderCode);
        IList<Bill_orderProduct> GetOrderProduct(string OrderCode);
    }
}

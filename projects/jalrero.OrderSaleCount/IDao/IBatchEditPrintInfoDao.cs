// IBatchEditPrintInfoDao: the interface of this tool's BatchEditPrintInfoDao (no part holds it), written from its implementer's public members (part 064-066).
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Open.Paipai.Trade;
using Open.Paipai.Util;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.IDao
{
    public interface IBatchEditPrintInfoDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCode);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        IList<Bill_orderProduct> GetOrderProductList(int orderId);
        IList<Bill_orderProduct> GetBillOrderProduct(string orderCode);
        IList<Sys_shipTemplate> GetSysShipTemplatesList();
        void UpdateBill(IList<Bill_order> billOrders);
    }
}

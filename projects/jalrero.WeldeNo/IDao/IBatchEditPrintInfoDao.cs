// IBatchEditPrintInfoDao: the interface of BatchEditPrintInfoDao (no part holds it), written from its implementer's public members.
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
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;

namespace jalrero.WeldeNo.IDao
{
    public interface IBatchEditPrintInfoDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCode);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        IList<Bill_orderProduct> GetOrderProductList(int orderId);
        IList<Bill_orderProduct> GetBillOrderProduct(string orderCode);
        IList<Sys_shipTemplate> GetSysShipTemplatesList();
        void UpdateBill(IList<Bill_order> billOrders);
        IList<Bill_order> GetBillOrders(int sysId, IList<int> orderCode);
        IList<Bill_orderProduct> GetBillOrderProduct(int sysId, int orderId);
    }
}

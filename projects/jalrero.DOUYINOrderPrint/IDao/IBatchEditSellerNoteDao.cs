// IBatchEditSellerNoteDao: the dao interface of BatchEditSellerNoteDao, written from it (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System;
using jalrero.DOUYINOrderPrint.Dao;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IDao;

namespace jalrero.DOUYINOrderPrint.IDao
{
    public interface IBatchEditSellerNoteDao
    {
        IList<Bill_order> GetBillOrders(IList<int> orderCodeId);
        IList<Bill_orderProduct> GetBillOrderProduct(int orderId);
        void Update(Bill_order billOrder);
    }
}

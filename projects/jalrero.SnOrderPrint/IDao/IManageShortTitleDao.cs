// IManageShortTitleDao: the dao interface in the form ManageShortTitleService calls (no Suning part holds it); this tool's copy of the Kuaishou tool's.
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.SnOrderPrint.Common;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.IDao
{
    public interface IManageShortTitleDao
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product, bool isDel);
        void Update(Bill_orderProduct product);
        IList<Bill_order> GetOrder();
        Bill_order GetOrderById(int id);
    }
}

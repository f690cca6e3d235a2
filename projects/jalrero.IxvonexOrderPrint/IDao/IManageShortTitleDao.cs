// IManageShortTitleDao: written from its implementer ManageShortTitleDao (its public members).
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.IxvonexOrderPrint.Common;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;

namespace jalrero.IxvonexOrderPrint.IDao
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

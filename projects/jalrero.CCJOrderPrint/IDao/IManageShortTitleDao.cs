// IManageShortTitleDao: no part of this tool holds it; written after the 1688 order tool's IManageShortTitleDao (projects/jalrero.IxvonexOrderPrint/IDao/IManageShortTitleDao.cs), in this tool's namespace.
// IManageShortTitleDao: written from its implementer ManageShortTitleDao (its public members).
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.CCJOrderPrint.Common;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;

namespace jalrero.CCJOrderPrint.IDao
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

// IManageShortTitleDao: no part of this tool holds it; written after the 1688 order tool's IManageShortTitleDao (projects/jalrero.IxvonexOrderPrint/IDao/IManageShortTitleDao.cs), in this tool's namespace.
// IManageShortTitleDao: written from its implementer ManageShortTitleDao (its public members).
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;

namespace jalrero.AliC2MOrderPrint.IDao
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

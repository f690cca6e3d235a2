// IManageShortTitleDao: the dao interface in the form its service ManageShortTitleService calls (no KS part holds it); this tool's copy of the AliC2M order tool's (projects/jalrero.AliC2MOrderPrint), in this tool's namespace.
// IManageShortTitleDao: no part of this tool holds it; written after the 1688 order tool's IManageShortTitleDao (projects/jalrero.IxvonexOrderPrint/IDao/IManageShortTitleDao.cs), in this tool's namespace.
// IManageShortTitleDao: written from its implementer ManageShortTitleDao (its public members).
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;

namespace jalrero.KSOrderPrint.IDao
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

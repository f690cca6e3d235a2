// IManageShortTitleDao: the interface of ManageShortTitleDao (projects/jalrero.YHDOrderPrint/Dao/ManageShortTitleDao.cs), written from that implementer; no part holds it.
using System.Data;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.YHDOrderPrint.DbEntity;

namespace jalrero.YHDOrderPrint.IDao
{
    public interface IManageShortTitleDao
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product,bool isDel);
        void Update(Bill_orderProduct product);
        IList<Bill_order> GetOrder();
    }
}

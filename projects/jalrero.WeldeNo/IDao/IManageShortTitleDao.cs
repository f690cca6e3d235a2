// IManageShortTitleDao: the interface of ManageShortTitleDao, which no part of this tool holds; its members are those ManageShortTitleDao implements and its callers use.
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;

namespace jalrero.WeldeNo.IDao
{
    public interface IManageShortTitleDao
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id,string code);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product, bool isDel);
        void Update(Bill_orderProduct product);
        IList<Bill_order> GetOrder();
    }
}

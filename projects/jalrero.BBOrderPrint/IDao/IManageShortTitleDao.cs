// IManageShortTitleDao: the interface of ManageShortTitleDao, written from it and its callers (no part of this tool holds it).
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.BBOrderPrint.Common;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IDao;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.BBOrderPrint.IDao
{
    public interface IManageShortTitleDao
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code);
        IList<Bill_order> GetOrder();
        void Update(Bill_orderProduct product, bool isDel);
        void Update(Bill_orderProduct product);

    }
}

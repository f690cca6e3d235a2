// IManageShortTitleDao: the interface of this tool's ManageShortTitleDao (no part holds it), written from its implementer's public members (part 064-066).
using Jalrero.OrderCommon.Common.DbEntity;
using Open.Paipai.Util;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Collections;
using System.Data.SqlClient;
using System.Linq;
using System.Timers;
using System;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.Domain;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.IDao
{
    public interface IManageShortTitleDao
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product, bool isDel);
        void Update(Dictionary<string, Bill_itemShortName> dicProductCode, Dictionary<string, string> dicProductName);
        IList<Bill_order> GetOrder();
    }
}

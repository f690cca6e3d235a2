// IManageShortTitleDao: the dao interface its KS callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no KS part holds it or its implementation.
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.KSOrderPrint.IDao
{
    public interface IManageShortTitleDao
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code);
        void DeleteOrder(int id);
        void Update(Bill_itemShortName itemShortName, bool isDel);
        void UpdateOrder(IList<Bill_orderProduct> billOrderProductList, string Weight);
        IList<Bill_order> GetOrder();
        int GetOrderShopIdByOrderId(int orderId);
        void InsertOrUpdate(Bill_itemShortName itemShort);
        IList<Bill_itemShortName> GetItemShortByCode(string code);
        IList<Bill_itemShortName> GetItemList(string downloadType, string text, int shopId, int pageNum, int pageSize);
        int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount);
        int GetSkuListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount);
        void UpdateItemShort(Bill_itemShortName itemShort);
        Bill_itemShortName GetItemShortByCode(string code, string type);
        Bill_itemShortName GetOrderItemShortByCode(string code);
    }
}

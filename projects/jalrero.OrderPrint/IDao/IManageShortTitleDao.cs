// IManageShortTitleDao: the dao interface of ManageShortTitleDao, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.OrderPrint.IDao
{
    public interface IManageShortTitleDao
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code);
        void DeleteOrder(int id);
        void Update(Bill_itemShortName itemShortName, bool isDel);
        void UpdateBySku(Bill_skuShortName itemShortName, bool isDel);
        void UpdateOrder(IList<Bill_orderProduct> billOrderProductList, string Weight);
        IList<Bill_order> GetOrder();
        int GetOrderShopIdByOrderId(int orderId);
        void InsertOrUpdate(Bill_itemShortName itemShort);
        void InsertOrUpdateSku(Bill_skuShortName itemShort);
        IList<Bill_itemShortName> GetItemShortByCode(string code);
        IList<Bill_itemShortName> GetItemList(string downloadType, string text, int shopId, int pageNum, int pageSize);
        IList<Bill_skuShortName> GetSkuList(string downloadType, string text, int shopId, int pageNum, int pageSize);
        int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount);
        int GetSkuListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount);
        void UpdateItemShort(Bill_itemShortName itemShort);
        Bill_itemShortName GetItemShortByCode(string code, string type);
        Bill_itemShortName GetOrderItemShortByCode(string code);
        Bill_skuShortName GetOrderSkuShortByCode(string code, string skuId);
    }
}

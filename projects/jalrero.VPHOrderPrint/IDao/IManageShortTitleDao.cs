// IManageShortTitleDao: the interface of ManageShortTitleDao, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.VPHOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using jalrero.VPHOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.VPHOrderPrint.IDao
{
    public interface IManageShortTitleDao
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code);
        void DeleteOrder(int id);
        void Update(Bill_itemShortName itemShortName, bool isDel);
        void Update(Bill_orderProduct product, bool isDel);
        void Update(Bill_orderProduct product);
        void UpdateBySku(Bill_skuShortName itemShortName, bool isDel);
        void UpdateOrder(IList<Bill_orderProduct> billOrderProductList, string UpdateField);
        void UpdateOrderLocation(IList<Bill_orderProduct> billOrderProductList,string Location);
        IList<Bill_order> GetOrder();
        Bill_order GetOrderById(int id);
        void InsertOrUpdate(Bill_itemShortName itemShort);
        void InsertOrUpdateSku(Bill_skuShortName itemShort);
        IList<Bill_itemShortName> GetItemShortByCode(string code);
        IList<Bill_skuShortName> GetSkuShortByCode(string code);
        IList<Bill_itemShortName> GetItemList(string downloadType, string text, int shopId, int pageNum, int pageSize);
        IList<Bill_skuShortName> GetSkuList(string downloadType, string text, int shopId, int pageNum, int pageSize);
        int GetItemListCount(string downloadType, string text, int shopId,int pageSize,out int orderCount);
        int GetSkuListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount);
        void UpdateItemShort(Bill_itemShortName itemShort);
        void UpdateSkuShort(Bill_skuShortName itemShort);
        Bill_itemShortName GetItemShortByCode(string code, string type);
        Bill_itemShortName GetOrderItemShortByCode(string code);
        Bill_skuShortName GetOrderSkuShortByCode(string code,string skuId);
    }
}

// IManageShortTitleDao: written from its implementer (ManageShortTitleDao.cs), the members it offers publicly.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IDao
{
    public interface IManageShortTitleDao
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id,string code);
        void DeleteOrder(int id);
        IList<Bill_order> GetOrder();
        Bill_order GetOrderById(int id);
        void Update(Bill_itemShortName itemShortName, bool isDel);
        void UpdateBySku(Bill_skuShortName itemShortName, bool isDel);
        void UpdateOrder(IList<Bill_orderProduct> billOrderProductList,string Weight);
        void InsertOrUpdate(Bill_itemShortName itemShort);
        void InsertOrUpdateSku(Bill_skuShortName itemShort);
        IList<Bill_itemShortName> GetItemShortByCode(string code);
        Bill_itemShortName GetItemShortByCode(string code, string type);
        Bill_itemShortName GetOrderItemShortByCode(string code);
        Bill_skuShortName GetOrderSkuShortByCode(string code,string skuId);
        IList<Bill_itemShortName> GetItemList(string downloadType,string text, int shopId, int pageNum, int pageSize);
        IList<Bill_skuShortName> GetSkuList(string downloadType, string text, int shopId, int pageNum, int pageSize);
        int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount);
        int GetSkuListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount);
    }
}

// IManageShortTitleDao: the interface of ManageShortTitleDao, written from it (no part holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.DbEntity;

namespace jalrero.DDDDOrderPrint.IDao
{
    public interface IManageShortTitleDao
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id,string code);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product,bool isDel);
        void Update(Bill_orderProduct product);
        IList<Bill_order> GetOrder();
        Bill_order GetOrderById(int id);
        void InsertOrUpdate(Bill_itemShortName itemShort);
        IList<Bill_itemShortName> GetItemShortByCode(string code);
        IList<Bill_itemShortName> GetItemList(string downloadType, string text, int shopId, int pageNum, int pageSize);
        int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount);
        void UpdateItemShort(Bill_itemShortName itemShort);
        Bill_itemShortName GetItemShortByCode(string code, string type);
        Bill_itemShortName GetOrderItemShortByCode(string code);
    }
}

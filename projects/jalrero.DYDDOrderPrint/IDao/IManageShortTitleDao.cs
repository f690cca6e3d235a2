// IManageShortTitleDao: the dao interface of ManageShortTitleDao, written from it (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Collections;
using System;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DYDDOrderPrint.Dao;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IDao;

namespace jalrero.DYDDOrderPrint.IDao
{
    public interface IManageShortTitleDao
    {
        void DeleteOrderByEmptyProductId ();
        void Update(Bill_itemShortName itemShortName,string type);
        void InsertOrUpdateByKey(IList<Bill_itemShortName> itemShortList);
        IList<Bill_itemShortName> GetItemShortByEmptyProductId();
        Bill_itemShortName GetItemShort(string productId, string onlinekey);
        Bill_itemShortName GetItemShort(string productId);
        Bill_itemShortName GetItemShortForItemShortName(string productId);
        Bill_itemShortName GetItemShortForitemMainShortName(string productId);
        int GetItemListCount(string type,string text,int shopId);
        IList<Bill_itemShortName> GetItemList(string type, string text, int shopId, int pageNum, int pageSize);
    }
}

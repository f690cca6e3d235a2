// IManageShortTitleDao: the dao interface of this tool's ManageShortTitleDao, written from it (no part holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using jalrero.PelvaRix.DbEntity;
using System.Data;
using Renrafen.CommonUtil;

namespace jalrero.PelvaRix.IDao
{
    public interface IManageShortTitleDao
    {
        int GetItemListCount(string type, string text, int shopId);
        IList<Bill_itemShortName> GetItemList(string type, string text, int shopId, int pageNum, int pageSize);
        object InsertItemShort(params object[] parms);
        void UpdateItemShort(int shopId);
        void Update(Bill_itemShortName itemShortName, string type);
        Bill_itemShortName GetItemShortForItemShortName(string productId);
        Bill_itemShortName GetItemShortForitemMainShortName(string productId);
    }
}

// IManageShortTitleService: written from its implementer (ManageShortTitleService.cs), the members it offers publicly.
using Jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using System;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IService
{
    public interface IManageShortTitleService
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop);
        void DeleteOrder(int id);
        void Update(Bill_itemShortName product, bool isDel);
        void UpdateBySku(Bill_skuShortName product,bool isDel);
        string DownloadItemList(params object[] parms);
        void DownLoad(int shopId);
        void SaveItem(BeltaRel.Domain.Ware.Ware item, int shopId);
        Bill_itemShortName GetSaveItem(string code, string name, int shopId);
        void DownloadItemList(IList<int> shopIds, string downloadType);
        IList<Bill_itemShortName> GetItemList(string downloadType, string text, int shopId, int pageNum, int pageSize);
        IList<Bill_skuShortName> GetSkuList(string downloadType, string text, int shopId, int pageNum, int pageSize);
        int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount);
        int GetSkuListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount);
    }
}

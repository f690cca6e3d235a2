// IManageShortTitleService: the interface of ManageShortTitleService, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.DbEntity;
using System.Threading;
using OBLALIA.Response;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using OBLALIA;
using OBLALIA.Request;
using Renrafen.CommonUtil;
using System.Windows.Forms;

namespace jalrero.PDDOrderPrint.IService
{
    public interface IManageShortTitleService
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop);
        void DeleteOrder(int id);
        void Update(Bill_itemShortName product, bool isDel);
        void UpdateBySku(Bill_skuShortName product, bool isDel);
        void DownloadItemList(IList<int> shopIds, string downloadType);
        string DownloadItemList(params object[] parms);
        void DownLoad(int shopId);
        void GetItemDetail(string goodsId, int shopId);
        void SaveItem(GoodItem item, int shopId);
        void SaveProductSkuItem(GoodItem item, int shopId);
        void SaveSkuItem(SkuItem skuItem, string name, int shopId, string goodsId);
        Bill_itemShortName GetSaveItem(string code, string name, int shopId);
        IList<Bill_itemShortName> GetItemShortByCode(string code);
        IList<Bill_skuShortName> GetSkuShortByCode(string code);
        IList<Bill_itemShortName> GetItemList(string downloadType, string text, int shopId, int pageNum, int pageSize);
        IList<Bill_skuShortName> GetSkuList(string downloadType, string text, int shopId, int pageNum, int pageSize);
        void UpdateItemShort(Bill_itemShortName itemShort);
        void UpdateSkuShort(Bill_skuShortName itemShort);
        int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount);
        int GetSkuListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount);
        Bill_skuShortName GetOrderSkuShortByCode(string code, string skuId);
    }
}

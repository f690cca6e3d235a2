// IManageShortTitlePresenter: the presenter interface of ManageShortTitlePresenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;

namespace jalrero.PDDOrderPrint.IPresenter
{
    public interface IManageShortTitlePresenter
    {
        void Start();
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code,out Dictionary<string,string> dicShop);
        void DeleteOrder(int id);
        void Update(Bill_itemShortName product, bool isDel);
        void UpdateBySku(Bill_skuShortName product, bool isDel);
        void Dispose();
        void DownloadItemList(IList<int> shopIds, string downloadType);
        IList<Bill_itemShortName> GetItemList(string downloadType, string text, int shopId, int pageNum, int pageSize);
        IList<Bill_skuShortName> GetSkuList(string downloadType, string text, int shopId, int pageNum, int pageSize);
        void UpdateItemShort(Bill_itemShortName itemShort);
        IList<Bill_itemShortName> GetItemShortByCode(string code);
        int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount);
        int GetSkuListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount);
    }
}

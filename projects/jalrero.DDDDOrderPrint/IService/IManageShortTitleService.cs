// IManageShortTitleService: the interface of ManageShortTitleService, written from it (no part holds it).
using System;
using System.Collections.Generic;
using System.Threading;
using Renrafen.ToolBox.Tool.Win32;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IService;
using static Renrafen.CommonUtil.DbUtil;
using Renrafen.CommonUtil.CommonDll.Util;
using jalrero.DDDDOrderPrint.Common;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using DataConvert = Renrafen.CommonUtil.DataConvert;

namespace jalrero.DDDDOrderPrint.IService
{
    public interface IManageShortTitleService
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product);
        void Update(Bill_orderProduct product, bool isDel);
        void DownloadItemList(IList<int> shopIds, string downloadType);
        string DownloadItemList(params object[] parms);
        void DownLoad(int shopId);
        void GetItemDetail(string goodsId,int shopId);
        void SaveItem(OBLALIA.Response.GoodItem item, int shopId);
        void SaveSkuItem(OBLALIA.Response.SkuItem skuItem,string name, int shopId,string goodsId);
        Bill_itemShortName GetSaveItem(string code, string name, int shopId);
        IList<Bill_itemShortName> GetItemShortByCode(string code);
        IList<Bill_itemShortName> GetItemList(string downloadType, string text, int shopId, int pageNum, int pageSize);
        void UpdateItemShort(Bill_itemShortName itemShort);
        int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount);
    }
}

// IManageShortTitleService: written from its implementer (ManageShortTitleService.cs): its public members.
using RALVENIX.Object.Order;
using RALVENIX.request;
using RALVENIX.response;
using RALVENIX.utils;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System;
using jalrero.MTOrderPrint.Common;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService;

namespace jalrero.MTOrderPrint.IService
{
    public interface IManageShortTitleService
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop);
        void DeleteOrder(int id);
        void Update(Bill_orderProduct product);
        void Update(Bill_orderProduct product, bool isDel);
        void DownloadItemList(IList<Int32> shopIds, string downloadType);
        string DownloadItemList(params object[] parms);
        void DownLoad(int shopId);
        void GetItemDetail(string goodsId, int shopId);
        void SaveItem(Good item, int shopId);
        void SaveSkuItem(Skus skuItem, string name, int shopId,string goodsId);
        Bill_itemShortName GetSaveItem(string code,string name,int shopId);
        IList<Bill_itemShortName> GetItemShortByCode(string code);
        IList<Bill_itemShortName> GetItemList(string downloadType, string text, int shopId, int pageNum, int pageSize);
        void UpdateItemShort(Bill_itemShortName itemShort);
        int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount);
    }
}

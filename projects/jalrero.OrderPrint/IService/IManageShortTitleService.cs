// IManageShortTitleService: the service interface of ManageShortTitleService, written from it and its callers (no part holds it).
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;

namespace jalrero.OrderPrint.IService
{
    public interface IManageShortTitleService
    {
        IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop);
        void DeleteOrder(int id);
        void Update(Bill_itemShortName product, bool isDel);
        void UpdateBySku(Bill_skuShortName product, bool isDel);
        void DownloadItemList(IList<int> shopIds,string downloadType);
        string DownloadItemList(params object[] parms);
        void DownLoad( int shopId);
        ItemSkusGetResponse GetSku(List<Top.Api.Domain.Item> itemList);
        void SaveItem(Top.Api.Domain.Item item, int shopId);
        void SaveProductSkuItem(Dictionary<string, string> idAndItemName,int shopId);
        void GetItemDetail(string goodsId, int shopId);
        void SaveSkuItem(Top.Api.Domain.Sku skuItem, string name, int shopId, string goodsId);
        Bill_itemShortName GetSaveItem(string code, string name, int shopId);
        IList<Bill_itemShortName> GetItemShortByCode(string code);
        IList<Bill_itemShortName> GetItemList(string downloadType,string text, int shopId, int pageNum, int pageSize);
        IList<Bill_skuShortName> GetSkuList(string downloadType, string text, int shopId, int pageNum, int pageSize);
        void UpdateItemShort(Bill_itemShortName itemShort);
        int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount);
        int GetSkuListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount);
    }
}

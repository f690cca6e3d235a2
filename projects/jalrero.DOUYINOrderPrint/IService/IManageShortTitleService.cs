// IManageShortTitleService: the service interface of ManageShortTitleService, written from it (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.Service;
using jalrero.DOUYINOrderPrint.IService;

namespace jalrero.DOUYINOrderPrint.IService
{
    public interface IManageShortTitleService
    {
        void Update(Bill_itemShortName itemShortName, string type);
        void DownloadItemList(IList<int> shopIds);
        object DownloadItemList(params object[] parms);
        void ReturnOrderListResponse(JALDATRO.Request.ProductListRequest request, out JALDATRO.Response.ProductListResponse response, int shopId);
        void SaveItemShort(JALDATRO.Response.ProductDateialData melledorDetail, int shopId);
        void UpdateData(object obj);
        int GetItemListCount(string type, string text, int shopId);
        IList<Bill_itemShortName> GetItemList(string type, string text, int shopId, int pageNum, int pageSize);
        IList<Bill_itemShortName> GetItemShortByEmptyProductId();
        Bill_itemShortName GetItemShortForItemShortName(string productId);
        Bill_itemShortName GetItemShortForitemMainShortName(string productId);
    }
}

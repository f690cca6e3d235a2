// IDownloadOfOrderDetailPresenter: the presenter interface of DownloadOfOrderDetailPrensenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.PDDOrderPrint.DbEntity.ViewEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;

namespace jalrero.PDDOrderPrint.IPresenter
{
    public interface IDownloadOfOrderDetailPresenter
    {
        IOrderConditionPrensernter OrderConditionPrensernter { get; set; }
        bool Start(string orderCodes, int shopId,bool autoCloseWindow, bool downloadInvoice,out int downloadNum);
        bool Start(string orderCodes, int shopId, bool onlyRefreshSelectedOrders, out int downloadNum);
        void Stop();
        void Dispose();
        DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity,ref int totalPage,int NowNum ,int AllNum);
        bool Check();
        void CreateNewShop();
        OrderConditionEntity GetConditionValue(int shopId);
    }
}

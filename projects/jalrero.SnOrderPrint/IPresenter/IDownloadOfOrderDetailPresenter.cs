// IDownloadOfOrderDetailPresenter: the presenter interface of DownloadOfOrderDetailPrensenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using jalrero.SnOrderPrint.Common;
using jalrero.SnOrderPrint.DbEntity.ViewEntity;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IDownloadOfOrderDetailPresenter
    {
        bool Start(string orderCodes, int shopId, bool autoCloseWindow, out int downloadNum);
        void Stop();
        void Dispose();
        DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        bool Check();
        void CreateNewShop();
        OrderConditionEntity GetConditionValue(int shopId);
        IOrderConditionPrensernter OrderConditionPrensernter { get; set; }
    }
}

// IDownloadOfOrderDetailPresenter: the presenter interface of DownloadOfOrderDetailPrensenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using jalrero.KSOrderPrint.Common;
using jalrero.KSOrderPrint.DbEntity.ViewEntity;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;

namespace jalrero.KSOrderPrint.IPresenter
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

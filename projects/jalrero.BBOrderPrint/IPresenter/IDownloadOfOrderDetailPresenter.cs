// IDownloadOfOrderDetailPresenter: the presenter interface of DownloadOfOrderDetailPrensenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using jalrero.BBOrderPrint.Common;
using jalrero.BBOrderPrint.DbEntity.ViewEntity;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.View;

namespace jalrero.BBOrderPrint.IPresenter
{
    public interface IDownloadOfOrderDetailPresenter
    {
        void Stop();
        DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        bool Check();
        void CreateNewShop();
        OrderConditionEntity GetConditionValue(int shopId);
        bool Start(string orderCodes, int shopId, bool autoCloseWindow, out int downloadNum);
    }
}

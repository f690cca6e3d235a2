// IDownloadOfOrderDetailPresenter: written from its implementer (DownloadOfOrderDetailPrensenter.cs): its public members.
using Jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System;
using jalrero.MTOrderPrint.DbEntity.ViewEntity;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;

namespace jalrero.MTOrderPrint.IPresenter
{
    public interface IDownloadOfOrderDetailPresenter
    {
        DownloadOfOrderDetailView View { get; set; }
        IOrderConditionPrensernter OrderConditionPrensernter { get; set; }
        bool Start(string orderCodes, int shopId, bool autoCloseWindow, out int downloadNum);
        void Stop();
        void Dispose();
        void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        bool Check();
        void CreateNewShop();
        OrderConditionEntity GetConditionValue(int shopId);
    }
}

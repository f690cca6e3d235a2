// IDownloadOfOrderDetailPresenter: written from its implementer (DownloadOfOrderDetailPrensenter.cs): its public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Windows.Forms;
using System;
using jalrero.VPHOrderPrint.Common;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.View;

namespace jalrero.VPHOrderPrint.IPresenter
{
    public interface IDownloadOfOrderDetailPresenter
    {
        DownloadOfOrderDetailView View { get; set; }
        IOrderConditionPrensernter OrderConditionPrensernter { get; set; }
        bool Start(string orderCodes, int shopId, bool autoCloseWindow, out int downloadNum);
        void Dispose();
        void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        bool Check();
        void CreateNewShop();
        OrderConditionEntity GetConditionValue(int shopId);
    }
}

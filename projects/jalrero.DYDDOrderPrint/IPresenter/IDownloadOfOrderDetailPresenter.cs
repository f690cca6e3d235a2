// IDownloadOfOrderDetailPresenter: the interface of DownloadOfOrderDetailPrensenter, written from its implementer (its public members).
using System;
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using jalrero.DYDDOrderPrint.DbEntity.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.Common;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IDownloadOfOrderDetailPresenter
    {
        DownloadOfOrderDetailView View { get; }
        IOrderConditionPrensernter OrderConditionPrensernter { get; }
        Boolean Start(String orderCodes, Int32 shopId, Boolean autoCloseWindow, String shopCode,out int downloadNum);
        void Stop();
        void Dispose();
        void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        Boolean Check();
        void CreateNewShop();
        OrderConditionEntity GetConditionValue(int shopId);
        OrderConditionEntity GetDistrConditionValue();
        IList<DbEntity.Bill_MallMaskShop> GetMallMaskShop();
    }
}

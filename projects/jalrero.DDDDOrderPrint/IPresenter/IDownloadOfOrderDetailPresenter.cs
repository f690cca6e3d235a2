// IDownloadOfOrderDetailPresenter: the interface of DownloadOfOrderDetailPrensenter, written from it (no part holds it).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.View;
using jalrero.DbEntity;
using jalrero.DDDDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDDDOrderPrint.Common.DownloadResult;

namespace jalrero.DDDDOrderPrint.IPresenter
{
    public interface IDownloadOfOrderDetailPresenter
    {
        bool Start(string orderCodes, int shopId,bool autoCloseWindow,string shopCode, out int downloadNum);
        void Stop();
        void Dispose();
        void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        bool Check();
        void CreateNewShop();
        OrderConditionEntity GetConditionValue(int shopId);
        IList<Bill_MallMaskShop> GetMallMaskShop();
        DownloadOfOrderDetailView View { get; set; }
        IOrderConditionPrensernter OrderConditionPrensernter { get; set; }
    }
}

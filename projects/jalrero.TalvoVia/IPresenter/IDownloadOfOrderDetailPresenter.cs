// IDownloadOfOrderDetailPresenter: the presenter interface of DownloadOfOrderDetailPrensenter, written from it and its callers (no part holds it).
using jalrero.TalvoVia.DbEntity.ViewEntity;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System;
using System.Windows.Forms;

namespace jalrero.TalvoVia.IPresenter
{
    public interface IDownloadOfOrderDetailPresenter
    {
        DownloadOfOrderDetailView View { get; set; }
        IOrderConditionPrensernter OrderConditionPrensernter { get; set; }
        bool Start(string orderCodes, int shopId, bool autoCloseWindow,out int downloadNum);
        void Stop();
        void Dispose();
        void DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        bool Check();
        void CreateNewShop();
        OrderConditionEntity GetConditionValue(int shopId);
    }
}

// IDownloadOfOrderDetailPresenter: the presenter interface of DownloadOfOrderDetailPresenter, written from it and its callers (OrderListPresenter, DownloadOfOrderDetailView) (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IDownloadOfOrderDetailPresenter
    {
        bool Start(string orderCodes, int shopId, bool autoCloseWindow, int orderType, out int downloadNum);
        void Stop();
        DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        bool Check(bool isDownLoadDistrOrder);
        void CreateNewShop();
        OrderConditionEntity GetConditionValue(int shopId);
        OrderConditionEntity GetDistrConditionValue();
    }
}

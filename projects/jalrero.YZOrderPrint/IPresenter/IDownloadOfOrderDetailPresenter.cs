// IDownloadOfOrderDetailPresenter: written from its implementer DownloadOfOrderDetailPresenter (beside it), the members it holds.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity.ViewEntity;
using jalrero.YZOrderPrint.IPresenter;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.View;

namespace jalrero.YZOrderPrint.IPresenter
{
    public interface IDownloadOfOrderDetailPresenter
    {
        bool Start(string orderCodes, int shopId, bool onlyRefreshSelectedOrders, out int downloadNum);
        DownloadMessage DownLoadOfOrderDetail(OrderConditionEntity orderConditionEntity);
        void Stop();
        void CreateNewShop();
        void Dispose();
    }
}


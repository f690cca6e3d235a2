// IBatchSendItemPresenter: written from its implementer BatchSendItemPresenter (beside it), the members it holds.
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.SmsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Data;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.View;

namespace jalrero.YZOrderPrint.IPresenter
{
    public interface IBatchSendItemPresenter
    {
        void Start(int cannotSendCount, IList<Bill_order> orderList);
        void SendItem(IList<Bill_order> listOrder, int logisticType);
        void StopSend();
        DataTable GetShowShipCompnay();
        System.Drawing.Image GetSysImage(int sysId);
        Sys_shop GetShopById(int shopId);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        string SendSmsMessage(List<SendItemStateEntity> listSendState,IList<Bill_order> orderList, int templateType);
    }
}


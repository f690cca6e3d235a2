// IBillOrderExpressCheckPresenter: the presenter interface of BillOrderExpressCheckPresenter, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.SmsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;

namespace jalrero.KSOrderPrint.IPresenter
{
    public interface IBillOrderExpressCheckPresenter
    {
        void Start(IList<Bill_order> orderList);
        string UpdateOrdersExpressMessage(IList<Bill_order> orderList, ref IList<int> stateList);
        void SendItem(IList<Bill_order> listOrder);
        void __batchSendItemService_SendItemProgressChanged(int curValue, string progressInfo);
        void __batchSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState);
        string GetLogisticsCompanyName(int logisticsCompanyId);
        void StopSend();
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList);
        IOrderListPresenter OrderListPresenter { get; }
    }
}

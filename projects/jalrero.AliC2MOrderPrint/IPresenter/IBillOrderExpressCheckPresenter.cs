// IBillOrderExpressCheckPresenter: the presenter interface of BillOrderExpressCheckPresenter, written from it and its callers (the members they call); no part of this tool holds it.
using Jalrero.OrderCommon.SmsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IBillOrderExpressCheckPresenter
    {
            string GetLogisticsCompanyName(int logisticsCompanyId);
        void SendItem(IList<Bill_order> listOrder);
        void StopSend();
        string UpdateOrdersExpressMessage(IList<Bill_order> orderList, ref IList<int> stateList);
            void Start(IList<Bill_order> orderList);
    }
}

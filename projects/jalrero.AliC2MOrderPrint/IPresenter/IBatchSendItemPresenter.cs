// IBatchSendItemPresenter: the presenter interface of BatchSendItemPresenter, written from it and its callers (the members they call); no part of this tool holds it.
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.SmsTmp.IService;
using Jalrero.OrderCommon.SmsTmp;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System;
using Top.Api.Request;
using Top.Api.Response;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IBatchSendItemPresenter
    {
            IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        Sys_shop GetShopById(int shopId);
        DataTable GetShowShipCompnay();
        Image GetSysImage(int sysId);
        string ScanCodeSendItem(Bill_order order);
        void SendItem(IList<Bill_order> listOrder);
        void ShowKdnRecommand();
        void StopSend();
            void Dispose();
        string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType);
        void Start(int cannotSendCount, IList<Bill_order> orderList);
        DialogResult StartScanCodeView();
    }
}

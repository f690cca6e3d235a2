// IBatchSendItemPresenter: the interface of BatchSendItemPresenter, written from its implementer (its public members).
using Jalrero.OrderCommon.SmsTmp.Service;
using Jalrero.OrderCommon.SmsTmp.IService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;
using Renrafen.ToolBox.Common;
using System.Data.SQLite;
using Renrafen.CommonUtil;
using System.Collections;
using Top.Api.Domain;
using Top.Api.Response;
using Jalrero.OrderCommon.DzmdInfo.Service;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IBatchSendItemPresenter
    {
        IBatchSendItemPresenter Presenter { get; set; }
        void Start(int cannotSendCount, IList<Bill_order> orderList, bool FilterReturn);
        void SendItem(IList<Bill_order> listOrder);
        void StopSend();
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void __batchSendItemService_SendItemProgressChanged(int curValue, string progressInfo);
        void __batchSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState);
        DataTable GetShowShipCompnay();
        Image GetSysImage(int sysId);
        Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId);
        string GetOrderState(int state);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType);
        void StartImportView(IList<Bill_order> listOrder);
        DialogResult StartScanCodeView();
        void Dispose();
        string ScanCodeSendItem(Bill_order order);
    }
}

// IBatchSendItemPresenter: the presenter interface of the ship dialogs (批量发货, 扫码发货), written from BatchSendItemPresenter and its
// callers (OrderListPresenter, BatchSendItemView, ScanCodeSendItemView); no part of this tool holds it.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IBatchSendItemPresenter
    {
        void Start(int cannotSendCount, IList<Bill_order> orderList);
        void Start(int cannotSendCount, IList<Bill_order> orderList, bool isBuyerConfirmGoods);
        void SendItem(IList<Bill_order> listOrder);
        void StopSend();
        void ShowKdnRecommand();
        DataTable GetShowShipCompnay();
        Image GetSysImage(int sysId);
        Sys_shop GetShopById(int shopId);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        string ScanCodeSendItem(Bill_order order);
        DialogResult StartScanCodeView();
        string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType);
        void Dispose();
    }
}

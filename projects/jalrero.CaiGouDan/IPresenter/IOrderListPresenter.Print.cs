// IOrderListPresenter (its print, e-waybill, print-setting, express-detail and history-tip members): those of OrderListPresenter (part 211) that the
// list's print jobs (View/OrderListView.Print.cs) call.
using System.Collections.Generic;
using System.Drawing;
using jalrero.CaiGouDan.DbEntity;

namespace jalrero.CaiGouDan.IPresenter
{
    public partial interface IOrderListPresenter
    {
        void PrintLogistics(IList<Bill_order> selectedOrders);
        void PrintDelivery(IList<Bill_order> selectedOrders);
        void PrintDeliveryAndLogistics(IList<Bill_order> selectedOrders);
        void BillOfLoading(IList<Bill_order> selectedOrders);
        void PrintSplitLogistics(IList<Bill_order> selectedOrders);
        void CancelMailNo(IList<Bill_order> _billOrderList);
        void Cancel(IList<Bill_order> _billOrderList);
        void GetNewDzmdCode(IList<Bill_order> _billOrderList);
        string CreateBSOrder(IList<int> orderIdList);
        void SendSmsMessage(IList<Bill_order> orderList, int templateType);
        void OnPrintSet();
        void OnShipTemplateManage();
        void OnInvoiceTmpManage();
        void ShowDefaultProvince();
        void ModifyKdInfo();
        void ShowLogisticsNoCount(int sysId);
        void ShowWaybillCount();
        void ShowSFSet();
        void ShowExperessTransferSet();
        void CanDzmdManage();
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, out string message);
        void FollowLogistisc();
        void SettingLocationCity(int sysId);
        void ShowOutletsSearchPage(string address, int companyId);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        void TooltipViewShow(Point point, int totalCount, int monthCount);
        void CloseTooltipView();
    }
}
